/*
 * Tests Func against the current user's registry and a temporary voice folder: the trial-day
 * check, the string encryption round trip, encoding detection and loading a play list into a grid.
 * The constructor and Dispose both delete the application's registry key, so every test starts
 * without startup info. Dispose also removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BraroNex.Functions;
using BraroNex.Settings;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Func の起動チェック（体験版の日数・拒否）、暗号化、文字コード判定の読み込み
    /// </summary>
    public class FuncTests : IDisposable
    {
        private static readonly string Key = Defines.Application.EncodeKey;
        private static readonly string CommonInfo = Defines.Application.CommonAppDataPath + @"\" + Defines.Application.InfoDll;

        // 音声フォルダ（CheckRegistration はその中の info.dll を読む）
        private readonly string voicePath = Path.Combine(Path.GetTempPath(), "FuncTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when each test instance is built, so Dispose deletes the shared info file only if
        /// it was absent before the test.
        /// </summary>
        private readonly bool commonInfoExisted = File.Exists(CommonInfo);

        private string InfoFile
        {
            get { return voicePath + @"\" + Defines.Application.InfoDll; }
        }

        private string TextFile
        {
            get { return Path.Combine(voicePath, "text.txt"); }
        }

        public FuncTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Defines.Application.RegKey, false);
            Directory.CreateDirectory(voicePath);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Defines.Application.RegKey, false);
            File.Delete(InfoFile);
            Directory.Delete(voicePath, true);
            if (!commonInfoExisted)
            {
                File.Delete(CommonInfo);
            }
        }

        /// <summary>
        /// For example, daysAgo 10 gives the date ten days before today as yyyyMMdd with a trailing
        /// comma, encrypted with the application key.
        /// </summary>
        private static string StartupInfo(int daysAgo)
        {
            return Func.EncryptString(DateTime.Now.AddDays(-daysAgo).ToString("yyyyMMdd") + ",", Key);
        }

        [Fact]
        public void CheckRegistration_NoRegistration_StartsTrialAtDayZero()
        {
            // The constructor has just deleted the registry key, so no startup info exists and -2
            // is the result expected.
            Assert.Equal(-2, Func.CheckRegistration(voicePath));

            Func.CreateStartupInfo();

            // Startup info created today, so zero trial days have passed.
            Assert.Equal(0, Func.CheckRegistration(voicePath));
            // レジストリの起動情報が音声フォルダの info.dll に写される
            Assert.Equal(Func.ReadRegistryString(Defines.Application.RegKey, Defines.Application.RegName), Func.ReadData(InfoFile));
        }

        /// <summary>
        /// 30 days ago still counts as 30 while 31 gives -1, so day 30 is the last accepted day.
        /// </summary>
        [Theory]
        [InlineData(10, 10, false)]
        [InlineData(30, 30, false)]
        [InlineData(31, -1, false)]  // 体験期間切れ
        [InlineData(10, -1, true)]   // info.dll とレジストリが食い違う
        public void CheckRegistration_CountsTrialDaysAndRefuses(int daysAgo, int expected, bool infoFileDiffers)
        {
            Func.WriteRegistryString(Defines.Application.RegKey, Defines.Application.RegName, StartupInfo(daysAgo));
            // When infoFileDiffers, the copy in the voice folder is dated one day earlier than the
            // registry value, and the check refuses with -1 even though the trial has not run out.
            Func.WriteData(InfoFile, StartupInfo(infoFileDiffers ? daysAgo + 1 : daysAgo));

            Assert.Equal(expected, Func.CheckRegistration(voicePath));
        }

        [Theory]
        [InlineData("20240101,")]
        [InlineData("日本語のテキスト,XXXXXX01")]
        public void EncryptString_DecryptString_RoundTrip(string text)
        {
            string encrypted = Func.EncryptString(text, Key);

            Assert.NotEqual(text, encrypted);
            Assert.Equal(text, Func.DecryptString(encrypted, Key));
        }

        [Theory]
        [InlineData("utf-8", true)]
        [InlineData("utf-8", false)]
        [InlineData("shift_jis", false)]
        [InlineData("utf-16", true)]
        public void ReadDataSjis_DetectsEncoding(string encoding, bool bom)
        {
            string text = "☆★○●※\r\n読み上げない記号 ABC";
            Encoding enc = Encoding.GetEncoding(encoding);
            // The BOM is optional, and shift_jis and UTF-8 without a BOM carry no preamble, so
            // ReadDataSjis must tell them apart from the bytes alone.
            File.WriteAllBytes(TextFile, (bom ? enc.GetPreamble() : new byte[0]).Concat(enc.GetBytes(text)).ToArray());

            Assert.Equal(text, Func.ReadDataSjis(TextFile));
        }

        [Fact]
        public void OpenPlayList2_ReadsShiftJisPlayList()
        {
            // The first row's quoted field holds a comma, and an empty line separates the two
            // rows; the load must yield exactly two rows with that comma kept inside the field.
            File.WriteAllBytes(TextFile, Encoding.GetEncoding("shift_jis").GetBytes(
                "\"発表, 第1部\",\"/tmp/a.pptx\",\"0\",\"1\",\"○\",\"\",\"50\",\"True\"\r\n\r\n" +
                "\"説明\",\"/tmp/b.pptx\",\"1\",\"0\",\"\",\"/tmp/bgm.wav\",\"30\",\"False\"\r\n"));
            DataGridView dgv = new DataGridView();
            for (int i = 0; i < 8; i++)
            {
                dgv.Columns.Add("c" + i, "c" + i);
            }
            // Without this, the grid's empty new-row line would be counted in Rows.Count.
            dgv.AllowUserToAddRows = false;

            Func.OpenPlayList2(dgv, 2, TextFile);

            Assert.Equal(2, dgv.Rows.Count);
            Assert.Equal("発表, 第1部", dgv.Rows[0].Cells[0].Value);
            Assert.Equal("/tmp/bgm.wav", dgv.Rows[1].Cells[5].Value);
            Assert.Equal("False", dgv.Rows[1].Cells[7].Value);
        }
    }
}
