using System;
using System.IO;
using System.IO.Packaging;

namespace OXMLControl
{
    /// <summary>
    /// [Open XMLファイル操作] 基本クラス
    /// </summary>
    public class OXMLControl : IDisposable
    {
        // ExcelCell.type の値
        public const int WRITE_TYPE_STRING = 0;
        public const int WRITE_TYPE_NUMBER = 1;

        protected string myFileName;

        // 読み込み用に開いたパッケージ（OpenPackageまではnull）
        protected Package myPackage = null;

        public OXMLControl(string fileName)
        {
            myFileName = fileName;
        }

        /// <summary>
        /// ファイルをOpen XMLのパッケージとして読み込み用に開く
        /// （パッケージを読む処理はDocumentFormat.OpenXmlがパッケージを閉じるので、1回ごとに開く）
        /// </summary>
        /// <returns>Open XMLファイルでない場合はfalse</returns>
        public bool OpenPackage()
        {
            try
            {
                // The package is opened read-only and others may only read the file meanwhile, so
                // writers must close it first (WriteNoteText calls Dispose for this).
                myPackage = Package.Open(myFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                return true;
            }
            catch (Exception)
            {
                // Any failure, including a missing, locked or non-package file, gives false and
                // leaves myPackage unassigned.
                return false;
            }
        }

        /// <summary>
        /// ファイルのプロパティ（コア プロパティ）を取得する
        /// </summary>
        /// <param name="name">プロパティ名（OXMLDefines.Properties）</param>
        /// <returns>プロパティの値、ない場合は""</returns>
        public string GetCoreFilePropaties(string name)
        {
            // The name must be a PackageProperties property name; an unknown name makes
            // GetProperty return null and this line throw. Non-string values such as dates come
            // back through ToString.
            object value = typeof(PackageProperties).GetProperty(name).GetValue(myPackage.PackageProperties, null);
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// パッケージを閉じる
        /// </summary>
        public void Dispose()
        {
            if (myPackage != null)
            {
                myPackage.Close();
                // Clearing the field lets Dispose run more than once.
                myPackage = null;
            }
        }

        /// <summary>
        /// ライブラリに埋め込んだファイル（Resourcesフォルダ）を開く
        /// </summary>
        internal static Stream GetResourceStream(string name)
        {
            // Names are manifest resource names; a name that is not embedded gives null, and
            // callers then fail on the null stream.
            return typeof(OXMLControl).Assembly.GetManifestResourceStream(name);
        }
    }
}
