/*
 * Static helpers for a Windows Forms reading application: UI list and play-list file handling,
 * HTTP calls, DES string encryption, per-user registry access, text utilities and a startup
 * registration check. The play-list pairs are meant to be used together: SavePlayList writes the
 * two-field lines that OpenPlayList parses, and SavePlayList2 writes the eight-column lines that
 * OpenPlayList2 parses. The registration path also depends on a fixed call order.
 * CreateStartupInfo encrypts a date record with EncryptString and stores it through WriteData and
 * WriteRegistryString. CheckRegistration later reads it back through ReadData and
 * ReadRegistryString, repairs whichever copy is missing, decrypts it and validates it with
 * GetDateCount, CheckValidSerial and CheckValidID. No state is shared between calls except the
 * files and registry values these methods read and write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;

using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net;
using System.Collections.Specialized;
using Microsoft.VisualBasic.FileIO;
using System.Security.Cryptography;

using Microsoft.Win32;

namespace BraroNex.Functions
{
    public class Func
    {
        // オブジェクトのディープ コピーを作成する
        public static object DeepClone(object source)
        {
            // The result is a fully independent copy of the whole object graph, so every object
            // reachable from source must be serializable or Serialize throws.
            object target = null;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter sbf = new BinaryFormatter();
                sbf.Serialize(ms, source);
                // Rewind to the start, or Deserialize would read from the end of the stream and
                // fail.
                ms.Position = 0;
                target = sbf.Deserialize(ms);
            }
            return target;
        }

        // 前のインスタンスの Process オブジェクトを返す
        // 前のインスタンスがない場合は null を返す
        public static Process GetPreviousProcess()
        {
            // 現在のプロセス
            Process curr = Process.GetCurrentProcess();

            // MainModuleが同じであるプロセスを探す
            Process[] ps = Process.GetProcessesByName(curr.ProcessName);
            // A match needs the same process name, a different Id than the current process and the
            // same executable path compared case-insensitively. The first process that passes all
            // three is returned.
            foreach (Process p in ps)
            {// プロセスのフルパスを比較
                if (p.Id != curr.Id &&
                    string.Compare(p.MainModule.FileName, curr.MainModule.FileName, true) == 0)
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Deletes the directory recursively if it exists, then creates it empty. Returns false if
        /// deletion keeps failing or creation throws.
        /// </summary>
        public static bool RecreateDirectory(string path)
        {
            //既にディレクトリがあるかどうか調べる
            if (System.IO.Directory.Exists(path))
            {
                bool bFlg = false;
                int loopCnt = 0;
                //既にフォルダーがある場合は削除する
                while (!bFlg)
                {
                    try
                    {
                        //再帰的にフォルダーを削除する
                        System.IO.Directory.Delete(path, true);
                        bFlg = true;
                    }
                    catch( System.Exception )
                    {
                        // A file in the tree may be briefly locked, so wait one second and retry.
                        System.Threading.Thread.Sleep(1000);

                        loopCnt++;
                        // After 10 failed deletions (about ten seconds of waiting) give up without
                        // trying to create the directory.
                        if (loopCnt >= 10)
                        {
                            return false;
                        }
                    }
                }
            }

            try
            {
                //フォルダの作成
                System.IO.Directory.CreateDirectory(path);
                return true;
            }
            catch(System.Exception)
            {
                return false;
            }
        }

        // SJISの文字だったら文字コード（10進数）を返す
        public static int GetSjisStringCode(string text)
        {
            // Only a single character can produce a code; any other length yields -1.
            if(text.Length != 1)
            {
                return -1;
            }

            int nRet = -1;

            // Code page 932 is Shift_JIS. Half-width characters encode to one byte and are
            // rejected below, so only double-byte characters get a code.
            Encoding enc = Encoding.GetEncoding(932);
            byte[] bytesInSjis = enc.GetBytes(text);
            if(bytesInSjis.Length != 2)
            {
                return -1;
            }

            // Joins the two bytes as hex and parses the result, so bytes 0x82 and 0xA0 give
            // "82A0", which is 33440.
            string strCode = bytesInSjis[0].ToString("X") + bytesInSjis[1].ToString("X");
            try
            {
                nRet = int.Parse(strCode, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            catch(Exception)
            {
            }

            return nRet;
        }

        /// <summary>
        /// Overwrites or creates fileName with the text encoded as UTF-8.
        /// </summary>
        public static void SaveTextBoxToFile(string text, string fileName)
        {
            System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);

            sw.Write(text);

            sw.Close();
        }

        /// <summary>
        /// Mode 0 writes to the default play list in the app data folder. Any other mode asks for a
        /// path and returns without writing if the dialog is cancelled.
        /// </summary>
        public static void SavePlayList( ListBox listBoxTemp, int mode)
        {
            // 保存ファイルの決定
            string filename = "";
            // デフォルトファイルの場合
            if (mode == 0)
            {
                filename = BraroNex.Settings.Defines.Application.AppDataPath + @"\" + BraroNex.Settings.Defines.Application.DefaultPlayList;
            }
            else
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = BraroNex.Settings.Defines.Filter.PlayList;
                sfd.DefaultExt = ".jpl";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filename = sfd.FileName;
                }
                else
                {
                    return;
                }
            }

            //FileStreamの作成(UTF8)
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);

            // Each item is a DictionaryEntry written as "Value","Key". OpenPlayList reads field 0
            // back into Value and field 1 into Key, so the two methods must keep this order.
            foreach (DictionaryEntry itm in listBoxTemp.Items)
            {
                string strLine = "";
                strLine = "\"" + itm.Value.ToString() + "\",\"" + itm.Key.ToString() + "\"";
                sw.WriteLine(strLine);
            }

            //閉じる
            sw.Close();
        }

        /// <summary>
        /// Same destination rules as SavePlayList, but writes one line of eight quoted cells per
        /// grid row. The cell order must match the field order OpenPlayList2 feeds to Rows.Add.
        /// </summary>
        public static void SavePlayList2(DataGridView dgvTemp, int mode )
        {
            // 保存ファイルの決定
            string filename = "";
            // デフォルトファイルの場合
            if (mode == 0)
            {
                filename = BraroNex.Settings.Defines.Application.AppDataPath + @"\" + BraroNex.Settings.Defines.Application.DefaultPlayList;
            }
            else
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = BraroNex.Settings.Defines.Filter.PlayList;
                sfd.DefaultExt = ".jpl";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filename = sfd.FileName;
                }
                else
                {
                    return;
                }
            }

            //FileStreamの作成(UTF8)
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);

            foreach (DataGridViewRow row in dgvTemp.Rows)
            {
                string strLine = "";
                strLine = "\"" + row.Cells["ColumnTitle"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnFilename"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnVoiceType"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnWaitAfterFinishReading"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnBGM"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnBGMFilename"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnBGMVolume"].Value.ToString() + "\"";
                strLine += ",\"" + row.Cells["ColumnActive"].Value.ToString() + "\"";
                sw.WriteLine(strLine);
            }

            //閉じる
            sw.Close();
        }

        /// <summary>
        /// Mode 0 reads the default play list and silently returns if it does not exist. Mode 1
        /// asks the user and returns on cancel. Mode 2 uses _fileName as given.
        /// </summary>
        public static void OpenPlayList(ListBox listBoxTemp, int mode, string _fileName)
        {
            // ファイル名の決定
            string filename = "";
            // デフォルトファイルの場合
            if (mode == 0)
            {
                filename = BraroNex.Settings.Defines.Application.AppDataPath + @"\" + BraroNex.Settings.Defines.Application.DefaultPlayList;
                if (!File.Exists(filename))
                {
                    return;
                }
            }
            else if (mode == 1)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = BraroNex.Settings.Defines.Filter.PlayList;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    filename = dlg.FileName;
                }
                else
                {
                    return;
                }
            }
            else if (mode == 2)
            {
                filename = _fileName;
            }

            ArrayList itemArray = new ArrayList();

            // The reader comes from an encoding-detecting helper, so files in different text
            // encodings can be parsed here.
            TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(
                Cydevex.RealNarrators.Text.EncodingDetectionReader.GetReader(filename));

            using (parser)
            {
                //フィールドが文字で区切られているとする
                parser.TextFieldType = FieldType.Delimited;
                //フィールドを区切る文字は,（カンマ）
                parser.SetDelimiters(",");

                //パーサが行の終端に達するまで繰り返す
                while (!parser.EndOfData)
                {
                    //フィールドを読み込む
                    string[] fields = parser.ReadFields();
                    // Lines without exactly two fields are skipped rather than rejected.
                    if (fields.Length == 2)
                    {
                        DictionaryEntry de = new DictionaryEntry();
                        de.Value = fields[0];
                        de.Key = fields[1];
                        itemArray.Add(de);
                    }
                }
            }

            // The list box is cleared only after the whole file has been parsed, so an exception
            // during parsing leaves the current items untouched.
            listBoxTemp.Items.Clear();

            foreach (DictionaryEntry itm in itemArray)
            {
                listBoxTemp.Items.Add(itm);
            }

            // Selects the first entry so the list has a current item after loading.
            if (listBoxTemp.Items.Count > 0)
            {
                listBoxTemp.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same file selection rules as OpenPlayList, but fills a DataGridView from eight-field
        /// lines.
        /// </summary>
        public static void OpenPlayList2(DataGridView dgvTemp, int mode, string _fileName)
        {
            // ファイル名の決定
            string filename = "";
            // デフォルトファイルの場合
            if (mode == 0)
            {
                filename = BraroNex.Settings.Defines.Application.AppDataPath + @"\" + BraroNex.Settings.Defines.Application.DefaultPlayList;
                if (!File.Exists(filename))
                {
                    return;
                }
            }
            else if (mode == 1)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = BraroNex.Settings.Defines.Filter.PlayList;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    filename = dlg.FileName;
                }
                else
                {
                    return;
                }
            }
            else if (mode == 2)
            {
                filename = _fileName;
            }

            ArrayList itemArray = new ArrayList();

            TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(
                Cydevex.RealNarrators.Text.EncodingDetectionReader.GetReader(filename));

            using (parser)
            {
                //フィールドが文字で区切られているとする
                parser.TextFieldType = FieldType.Delimited;
                //フィールドを区切る文字は,（カンマ）
                parser.SetDelimiters(",");

                //パーサが行の終端に達するまで繰り返す
                while (!parser.EndOfData)
                {
                    //フィールドを読み込む
                    string[] fields = parser.ReadFields();
                    // Only lines with exactly the eight columns SavePlayList2 writes are loaded;
                    // others are skipped.
                    if (fields.Length == 8 )
                    {
                        // The last column is turned from ON/OFF into True/False, so files using
                        // either form load into the active column.
                        if(fields[7] == "ON" )
                        {
                            fields[7] = "True";
                        }

                        if(fields[7] == "OFF" )
                        {
                            fields[7] = "False";
                        }

                        itemArray.Add(fields);
                    }
                }
            }

            // Rows are replaced only after the file is fully parsed.
            dgvTemp.Rows.Clear();

            foreach (string[] itm in itemArray)
            {
                dgvTemp.Rows.Add(itm);
            }

            //見た目はそのままで再描画する
            dgvTemp.Width += 1;
            // Changing the width and restoring it forces the grid to lay out and repaint without a
            // visible size change.
            dgvTemp.Width -= 1;
        }

        // リストビューの削除と、選択状態を整える
        public static bool DeleteMultiSelectListView(ListView listViewTemp )
        {
            // Returns false when nothing is selected. Otherwise it returns true after deleting the
            // selection and choosing a new selected item.
            if( listViewTemp.SelectedIndices.Count == 0 )
            {
                return false;
            }
            
	        // BeginUpdate/EndUpdate suspend redrawing while several items are removed.
	        listViewTemp.BeginUpdate();

            ListView.SelectedIndexCollection SelCol = listViewTemp.SelectedIndices;

            // The first selected index is remembered so that the selection can move to the item
            // that takes the place of the deleted block.
            int nMinIndex = listViewTemp.SelectedIndices[0];

            int intCnt;

	        // Removing from the last entry of the selection back to the first keeps the remaining,
	        // earlier indices pointing at the same items.
	        for (intCnt = SelCol.Count - 1 ; intCnt >= 0 ; intCnt--)
	        {
		        listViewTemp.Items.RemoveAt(SelCol[intCnt]);
	        }

	        listViewTemp.EndUpdate ();

            if( listViewTemp.Items.Count == 0 )
            {
                return true;
            }

            // If the deleted block reached the end, the new last item is selected. Example: with 5
            // items and indices 3 and 4 selected, 3 items remain, 3 >= 3, so item 2 is selected.
            if (nMinIndex >= listViewTemp.Items.Count)
            {
                listViewTemp.SelectedIndices.Clear();
                listViewTemp.Items[ listViewTemp.Items.Count - 1].Selected = true;
            }
            else
            {
                listViewTemp.SelectedIndices.Clear();
                listViewTemp.Items[ nMinIndex].Selected = true;
            }

            return true;
        }

        /// <summary>
        /// Performs a GET and builds two texts: a dump of cookies and request properties, and the
        /// response body. Mode 0 returns both, mode 1 only the dump, and any other mode only the
        /// body. A WebException is swallowed, and whatever text was built so far is returned.
        /// </summary>
        public static string HttpRequest(string strUri, int mode)
        {
            string dumpText = "";
            string responseText = "";

            try
            {
                // HttpWebRequestの作成
                HttpWebRequest webreq =
                        (HttpWebRequest)WebRequest.Create(strUri);
                // Cookieコンテナを作成し、HttpWebRequestプロパティにセットする
                webreq.CookieContainer = new CookieContainer();
                // 応答（HttpWebResponse）を取得する
                HttpWebResponse webres =
                        (HttpWebResponse)webreq.GetResponse();

                // webレスポンスの受信したクッキー情報を取得する
                foreach (Cookie cook in webres.Cookies)
                {
                    // HttpWebResponse.Cookies is filled only because a CookieContainer was
                    // attached to the request above.
                    dumpText += "Cookie:\r\n";
                    dumpText += cook.Name + " = " + cook.Value + "\r\n";
                    dumpText += "ドメイン   " + cook.Domain + "\r\n";
                    dumpText += "パス   " + cook.Path + "\r\n";
                    dumpText += "ポート番号   " + cook.Port + "\r\n";
                    dumpText += "ソース   " + cook.Secure.ToString() + "\r\n";
                    dumpText += "更新日時   " + cook.TimeStamp + "\r\n";
                    dumpText += "失効日時   " + cook.Expires +
                        " (すでに失効しているかどうか " + cook.Expired.ToString() + ")\r\n";
                    dumpText += "ローカルに保存しないかどうか   " + cook.Discard.ToString() + "\r\n";
                    dumpText += "コメント   " + cook.Comment + "\r\n";
                    dumpText += "Uriについてのコメント   " + cook.CommentUri + "\r\n";
                    dumpText += "バージョン   " + cook.Version + " (１・・・RFC 2109 、２・・・RFC 2965）\r\n";
                    dumpText += "実際のCookieの記述\n   " + cook.ToString() + "\r\n";
                }

                // The properties below are read from the request object, not from the response
                // headers.
                dumpText += "-----------------------------------------------------------------\r\n";

                // Webレスポンスのヘッダー内の必要な情報を受け取る
                dumpText += "Accept ヘッダー  " + webreq.Accept + "\r\n";
                dumpText += "Connectionヘッダー   " + webreq.Connection + "\r\n";
                dumpText += "Expectヘッダー   " + webreq.Expect + "\r\n";
                dumpText += "Refererヘッダー   " + webreq.Referer + "\r\n";
                dumpText += "Transfer-encodingヘッダー   " + webreq.TransferEncoding + "\r\n";
                dumpText += "User-agentヘッダー   " + webreq.UserAgent + "\r\n";
                dumpText += "Httpヘッダー   " + webreq.Headers + "\r\n";
                dumpText += "要求URIアドレス   " + webreq.RequestUri + "\r\n";
                dumpText += "応答URIアドレス   " + webreq.Address + "\r\n";
                dumpText += "リダイレクト可能かどうか   " + webreq.AllowAutoRedirect.ToString() + "\r\n";
                dumpText += "受信したかどうか   " + webreq.HaveResponse.ToString() + "\r\n";
                dumpText += "Httpメソッド   " + webreq.Method + "\r\n";
                dumpText += "タイムアウト   " + webreq.ReadWriteTimeout + "\r\n";
                dumpText += "タイムアウト   " + webreq.Timeout + "\r\n";
                dumpText += "メディアタイプ   " + webreq.MediaType + "\r\n";
                dumpText += "接続グループ名   " + webreq.ConnectionGroupName + "\r\n";

                Console.ReadLine();

                dumpText += "-----------------------------------------------------------------\r\n";

                // WebサイトからstringのhtmlReturnに取得
                StreamReader sReader = new StreamReader(webres.GetResponseStream());
                string html = sReader.ReadToEnd();
                responseText += html + "\r\n";

                sReader.Close();
                webres.Close();

                Console.ReadLine();
            }
            catch (WebException)
            {

            }

            // Callers choose the part of the result they need through mode; see the method
            // comment.
            if(mode == 0 )
            {
                return dumpText + responseText;
            }
            else if (mode == 1)
            {
                return dumpText;
            }
            return responseText;
        }

        /// <summary>
        /// Sends a form POST with the keycode, subject and data fields. Returns false on any
        /// exception and true once UploadValues completes.
        /// </summary>
        public static bool HttpRequestPost(string strUri, string subject, string data)
        {
            try
            {
                WebClient webClient = new WebClient();

                NameValueCollection parameters = new NameValueCollection();
                parameters.Add("keycode", "YOUR_KEYCODE");
                parameters.Add("subject", subject);
                parameters.Add("data", data);

                webClient.UploadValues(strUri, parameters);
                webClient.Dispose();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 暗号化
        public static string EncryptString(string str, string key)
        {
            //文字列をByte型配列に変換
            byte[] bytesStr = System.Text.Encoding.UTF8.GetBytes(str);

            //DES 暗号サービスプロバイダのインスタンスを作成
            SymmetricAlgorithm symAlg = new DESCryptoServiceProvider();

            //キーと初期化ベクトルになるByte型配列を取得
            byte[] bytesKey = System.Text.Encoding.UTF8.GetBytes(key);

            // DES uses 8-byte keys and IVs, so the UTF-8 key bytes are padded or folded to fit.
            // Key and IV are both derived from the same bytes. DecryptString must derive them
            // exactly the same way to reverse the result.
            symAlg.Key = ResizeBytesArray(bytesKey, symAlg.Key.Length);
            symAlg.IV = ResizeBytesArray(bytesKey, symAlg.IV.Length);

            //暗号化する
            MemoryStream msEncrypt = new MemoryStream();
            // The ciphertext is built in memory, and FlushFinalBlock writes the padded final block
            // before the buffer is read out.
            ICryptoTransform encryptor = symAlg.CreateEncryptor();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
            csEncrypt.Write(bytesStr, 0, bytesStr.Length);
            csEncrypt.FlushFinalBlock();

            //暗号化されたデータを取得
            byte[] encrypted = msEncrypt.ToArray();

            csEncrypt.Close();
            msEncrypt.Close();

            //BASE64文字列に変換して結果を返す
            return Convert.ToBase64String(encrypted);
        }

        // 復号
        public static string DecryptString(string str, string key)
        {
            //DES 暗号サービスプロバイダのインスタンスを作成
            SymmetricAlgorithm symAlg = new DESCryptoServiceProvider();

            //キーと初期化ベクトルになるByte型配列を取得
            byte[] bytesKey = Encoding.UTF8.GetBytes(key);

            symAlg.Key = ResizeBytesArray(bytesKey, symAlg.Key.Length);
            symAlg.IV = ResizeBytesArray(bytesKey, symAlg.IV.Length);

            //復号化する
            MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(str));
            ICryptoTransform decryptor = symAlg.CreateDecryptor();
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);

            string decryptedString = "";

            // A wrong key or corrupted data makes the read throw, and the method then returns an
            // empty string.
            try
            {
                StreamReader srDecrypt = new StreamReader(csDecrypt, Encoding.UTF8);
                decryptedString = srDecrypt.ReadToEnd();
                srDecrypt.Close();
                csDecrypt.Close();
                msDecrypt.Close();
            }
            catch (Exception)
            {
            }
            return decryptedString;
        }

        //Byte型配列のサイズを変更する
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            byte[] newBytes = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                    newBytes[i] = bytes[i];
            }
            else
            {
                int pos = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[pos++] ^= bytes[i];
                    if (pos >= newBytes.Length)
                        pos = 0;
                }
            }
            return newBytes;
        }

        /// <summary>
        /// Writes to HKEY_CURRENT_USER, creating the subkey if needed. The value is stored as
        /// REG_EXPAND_SZ.
        /// </summary>
        public static void WriteRegistryString(string key, string name, string value )
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(key);

            rk.SetValue(name, value, RegistryValueKind.ExpandString);

            rk.Close();
        }

        public static void WriteRegistryDWord(string key, string name, int value)
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(key);

            rk.SetValue(name, value, RegistryValueKind.DWord);

            rk.Close();
        }

        /// <summary>
        /// Returns null when the subkey does not exist or the value is absent.
        /// </summary>
        public static string ReadRegistryString(string key, string name)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(key, false);
            if (rk == null)
            {
                return null;
            }

            string nRet = (string)rk.GetValue(name);

            rk.Close();

            return nRet;
        }

        /// <summary>
        /// Returns 0 when the subkey is missing. Returns -1 when the value is missing or is not a
        /// DWORD, because the failed cast to int is caught.
        /// </summary>
        public static int ReadRegistryDWord(string key, string name)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(key, false);
            if (rk == null)
            {
                return 0;
            }
            int nRet = -1;
            try
            {
                nRet = (int)rk.GetValue(name);
            }
            catch( Exception )
            {
            }

            rk.Close();

            return nRet;
        }

        /// <summary>
        /// Overwrites filename with UTF-8 text. Returns false on any exception instead of throwing.
        /// </summary>
        public static bool WriteData(String filename, String data)
        {
            try
            {
                // ファイルストリーム（UTF-8で保存するよ）
                System.IO.StreamWriter sw = new System.IO.StreamWriter(
                    new System.IO.FileStream(filename, System.IO.FileMode.Create), System.Text.Encoding.UTF8);
                sw.Write(data);

                // 保存
                sw.Close();

                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string if the file does not exist. CheckRegistration treats that empty
        /// string as "no record on disk".
        /// </summary>
        public static String ReadData(String filename)
        {
            string bufindata = "";

            if (File.Exists(filename))
            {
                // ファイルストリーム
                System.IO.StreamReader fReader = new System.IO.StreamReader(filename);

                // ストリーム内のすべての文字を読み取る
                bufindata = fReader.ReadToEnd();

                // ストリームを閉じる
                fReader.Close();
            }

            return bufindata;
        }

        /// <summary>
        /// Like ReadData, but the encoding is chosen by the detector helper instead of the
        /// StreamReader default.
        /// </summary>
        public static string ReadDataSjis(string filename)
        {
            string bufindata = "";

            if (File.Exists(filename))
            {
                using (System.IO.FileStream stream = System.IO.File.OpenRead(filename))
                {
                    bufindata = Cydevex.RealNarrators.Text.EncodingDetector.GetString(stream);
                }
            }

            return bufindata;
        }

        /// <summary>
        /// Builds the current local date as yyyyMMdd, zero-padding month and day, so month 3 and
        /// day 7 become "03" and "07".
        /// </summary>
        public static string GetToday()
        {
            DateTime Date1 = DateTime.Now;

            string strMonth="";
            if( Date1.Month < 10 )
            {
                strMonth = "0" + Date1.Month.ToString();            
            }
            else
            {
                strMonth = Date1.Month.ToString();            
            }

            string strDay = "";
            if (Date1.Day < 10)
            {
                strDay = "0" + Date1.Day.ToString();
            }
            else
            {
                strDay = Date1.Day.ToString();
            }

            //文字列変換
            return Date1.Year.ToString() + strMonth + strDay;
        }

        /// <summary>
        /// Expects the yyyyMMdd form produced by GetToday and returns -1 for any other length. It
        /// returns the whole days elapsed since midnight of that date, so a date ten days back
        /// gives 10. Non-numeric or out-of-range parts throw.
        /// </summary>
        public static int GetDateCount( string date)
        {
            if (date.Length != 8)
            {
                return -1;
            }

            TimeSpan ts = new TimeSpan();

            int nYear = int.Parse(date.Substring(0, 4));
            int nMonth =int.Parse( date.Substring(4,2));
            int nDay = int.Parse(date.Substring(6,2));

            DateTime Date1 = new DateTime(nYear, nMonth, nDay);

            // 日付の差分とる
            ts = DateTime.Now - Date1;

            return ts.Days;
        }

        /// <summary>
        /// A serial is valid only if it is exactly 8 characters and equals one entry of the
        /// configured ValidSerial list.
        /// </summary>
        public static bool CheckValidSerial(string serial)
        {
            if (serial.Length != 8)
            {
                return false;
            }

            foreach (string valid in BraroNex.Settings.Defines.Application.ValidSerial)
            {
                if (valid == serial )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses NumberStyles.Any and the current culture, so signs, separators and currency symbols
        /// are accepted as well.
        /// </summary>
        public static bool IsNumeric(string stTarget)
        {
            double dNullable;
            return double.TryParse(stTarget, NumberStyles.Any, null, out dNullable);
        }

        /// <summary>
        /// Checks an 8-character id. Characters 2 to 6 must each be a digit, and character 7 must
        /// equal their sum modulo 10. The first two characters are not checked.
        /// </summary>
        public static bool CheckValidID(string id)
        {
            if (id.Length != 8)
            {
                return false;
            }

            int nNum1;
            if (IsNumeric(id.Substring(2, 1)))
            {
                nNum1 = int.Parse(id.Substring(2, 1));
            }
            else
            {
                return false;
            }

            int nNum2;
            if (IsNumeric(id.Substring(3, 1)))
            {
                nNum2 = int.Parse(id.Substring(3, 1));
            }
            else
            {
                return false;
            }

            int nNum3;
            if (IsNumeric(id.Substring(4, 1)))
            {
                nNum3 = int.Parse(id.Substring(4, 1));
            }
            else
            {
                return false;
            }

            int nNum4;
            if (IsNumeric(id.Substring(5, 1)))
            {
                nNum4 = int.Parse(id.Substring(5, 1));
            }
            else
            {
                return false;
            }

            int nNum5;
            if (IsNumeric(id.Substring(6, 1)))
            {
                nNum5 = int.Parse(id.Substring(6, 1));
            }
            else
            {
                return false;
            }


            int nNum6;
            if (IsNumeric(id.Substring(7, 1)))
            {
                nNum6 = int.Parse(id.Substring(7, 1));
            }
            else
            {
                return false;
            }


            // Example: digits 1,2,3,4,5 sum to 15. The loop below reduces that to 5, so the id
            // "XX123455" passes.
            int nHoge = nNum1 + nNum2 + nNum3 + nNum4 + nNum5;

            for (; nHoge >= 10; )
            {
                nHoge -= 10;
            }

            if ( nNum6 == nHoge)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a fresh record holding today's date followed by a comma and an empty license
        /// part. The record is encrypted and written to both the info file and the registry, so
        /// CheckRegistration sees matching copies and counts days from this date.
        /// </summary>
        public static void CreateStartupInfo()
        {
            string strData = EncryptString(GetToday() + ",",
                BraroNex.Settings.Defines.Application.EncodeKey);

            // 設定ファイルの出力
            WriteData(BraroNex.Settings.Defines.Application.CommonAppDataPath + @"\" +
                BraroNex.Settings.Defines.Application.InfoDll, strData);

            // レジストリの書き換え
            WriteRegistryString(BraroNex.Settings.Defines.Application.RegKey,
                BraroNex.Settings.Defines.Application.RegName, strData);
        }

        // 起動チェック
        public static int CheckRegistration(string voicepath)
        {
            // ディスクより起動情報取得
            string infodllInfo = ReadData( voicepath + @"\" + BraroNex.Settings.Defines.Application.InfoDll );

            // レジストリより起動情報取得
            String regInfo = ReadRegistryString( BraroNex.Settings.Defines.Application.RegKey, 
                BraroNex.Settings.Defines.Application.RegName );

            if ((infodllInfo == "") && (regInfo == null))
            {
                return -2;
            }

            // If only one copy exists, it is restored from the other so both sources agree on
            // later starts.
            if (infodllInfo == "")
            {
                WriteData(voicepath + @"\" + BraroNex.Settings.Defines.Application.InfoDll, regInfo);
                infodllInfo = regInfo;
            }

            if (regInfo == null)
            {
                WriteRegistryString(BraroNex.Settings.Defines.Application.RegKey, 
                    BraroNex.Settings.Defines.Application.RegName, infodllInfo);
                regInfo = infodllInfo;
            }

            // The two copies are compared as encrypted text, before decryption.
            if (infodllInfo != regInfo)
            {
                return -1;
            }

            // 復号化
            string decryptedString = DecryptString(infodllInfo, 
                BraroNex.Settings.Defines.Application.EncodeKey);

            // The decrypted record is "date,license". A record without a comma makes IndexOf
            // return -1, and Substring then throws.
            string dayStr = decryptedString.Substring(0, decryptedString.IndexOf(','));
            string licenseStr = decryptedString.Substring(decryptedString.IndexOf(',') + 1);

            // license情報が空だったら
            if (licenseStr.Length == 0)
            {
                // Trial mode: more than 30 days since the stored date ends it. For example, 12
                // days returns 12 and 31 returns -1.
                if (GetDateCount(dayStr) > 30)
                {
                    return -1;
                }
                return GetDateCount(dayStr);
            }

            // A licensed record holds an 8-character serial, one separator character and an
            // 8-character id, at least 17 characters in total.
            string serialStr = licenseStr.Substring(0, 8);
            string idStr = licenseStr.Substring(9, 8);

            if (!CheckValidSerial(serialStr))
            {
                return -1;
            }

            if (!CheckValidID(idStr))
            {
                return -1;
            }

            return 999;
        }

        /// <summary>
        /// Returns the license part of the registry record, or an empty string if the registry
        /// value is missing, cannot be decrypted or has no comma, because every such exception is
        /// caught.
        /// </summary>
        public static string GetSerialNumber()
        {
            string strRet = "";
            try
            {
                // レジストリより起動情報取得
                String regInfo = ReadRegistryString(BraroNex.Settings.Defines.Application.RegKey, 
                    BraroNex.Settings.Defines.Application.RegName);

                // 復号化
                string decryptedString = DecryptString(regInfo, 
                    BraroNex.Settings.Defines.Application.EncodeKey);

                string dayStr = decryptedString.Substring(0, decryptedString.IndexOf(','));
                strRet = decryptedString.Substring(decryptedString.IndexOf(',') + 1);
            }
            catch (Exception)
            {
            }

            return strRet;
        }

        /// <summary>
        /// Replaces every character that is invalid in file names and then truncates to 32
        /// characters. An empty title is returned unchanged.
        /// </summary>
        public static string ReplaceInvalidFileName(string strTitle, char replace)
        {

            // ファイル名に使用不可能な文字を除去
            if (strTitle.Length > 0)
            {
                char[] illegalChars = System.IO.Path.GetInvalidFileNameChars();

                foreach (char c in illegalChars)
                {
                    // 不正文字が見つかったらreplaceで置換えます
                    strTitle = strTitle.Replace(c, replace);
                }

                // ファイル名は32文字以内に抑える
                if (strTitle.Length > 32)
                {
                    strTitle = strTitle.Substring(0, 32);
                }
            }

            return strTitle;
        }

        /// <summary>
        /// Linear search for the first list item whose key and value both match tempDE as strings.
        /// Returns its index, or -1 if none match. Every item must be a DictionaryEntry or the cast
        /// throws.
        /// </summary>
        public static int SearchTemporaryText(DictionaryEntry tempDE, ListBox listBoxFileTemp )
        {
            int retVal = -1;

            for (int i = 0; i < listBoxFileTemp.Items.Count; i++)
            {
                DictionaryEntry de =
                    (DictionaryEntry)listBoxFileTemp.Items[i];

                if (de.Key.ToString() == tempDE.Key.ToString())
                {
                    if (de.Value.ToString() == tempDE.Value.ToString())
                    {
                        retVal = i;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Removes every span from startStr up to and including the first character of the next
        /// endStr. With "(" and ")" as delimiters, "漢字(かんじ)です" becomes "漢字です".
        /// </summary>
        public static string DeleteRuby(string text, string startStr, string endStr )
        {
            int nPosStart = 0;
            int nPosEnd = 0;

            StringBuilder bufText = new StringBuilder();
            bufText.Append(text);
            int nCursorPos = 0;

            do
            {
                nPosStart = bufText.ToString().IndexOf(startStr, nCursorPos);

                if (nPosStart >= 0)
                {
                    nPosEnd = bufText.ToString().IndexOf(endStr, nPosStart);

                    if (nPosEnd >= 0)
                    {
                        // After a removal the search resumes at the same position, because later
                        // text has shifted left into it.
                        bufText = bufText.Remove(nPosStart, nPosEnd - nPosStart + 1);
                        nCursorPos = nPosStart;
                    }
                    else
                    {
                        nCursorPos = nPosEnd + 1;
                    }
                }

                // Keeps the UI responsive while long text is processed, one iteration per removal.
                System.Windows.Forms.Application.DoEvents();
            } while (nPosStart >= 0 && nPosEnd >= 0 && nCursorPos < bufText.Length);

            return bufText.ToString();
        }

        // 全部全角かどうか
        public static bool IsZenkaku(string str)
        {
            // True only when every character takes two Shift_JIS bytes: "アイ" is 4 bytes for 2
            // characters, while "aア" is 3 bytes for 2.
            return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(str) == str.Length * 2;
        }

        // 辞書に登録可能かどうか
        public static bool IsValidUserDicString(string str)
        {
            // Windows7
            if( str.IndexOf( '’' ) >= 0 )
            {
                // This mark may not start an entry. Elsewhere it is replaced by a katakana letter
                // so the final katakana-only test accepts it.
                if (str.IndexOf('’') == 0)
                {
                    return false;
                }
                else
                {
                    str = str.Replace('’', 'ア');
                }
            }

            // 音声読み上げ-真
            if (str.IndexOf('ー') >= 0)
            {
                str = str.Replace('ー', 'ア');
            }

            if (str.IndexOf('｜') >= 0)
            {
                str = str.Replace('｜', 'ア');
            }

            // AquesTalk
            if (str.IndexOf('／') >= 0)
            {
                if (str.IndexOf('／') == 0)
                {
                    return false;
                }
                else
                {
                    str = str.Replace('／', 'ア');
                }
            }

            // The remaining text must consist of katakana only. An empty string matches, because
            // the pattern allows zero characters.
            return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsKatakana}*$");
        }

        // プロダクトのバージョンを取得する。取得できなければ 0 を返す
        private static uint GetOfficeVersion(string sProduct)
        {
            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(string.Format
                ("{0}.Application\\CurVer", sProduct));

            if (rk == null)
            {
                return 0;
            }

            string sVer = (string)rk.GetValue("");
            rk.Close();

            int iPoint = sVer.LastIndexOf('.');

            return uint.Parse(sVer.Substring(iPoint + 1, sVer.Length - iPoint - 1));
        }

        public static uint GetPowerPointVersion()
        {
            return GetOfficeVersion("PowerPoint");
        }
    }
}
