/*
 * Collects window placement, split positions and two sets of column values into one object, which
 * is read from and written to a file through ConfigSerializer. Load turns a file that is not found
 * into a default instance instead of an error, while Save writes the current object as it is.
 * Load's result is never null, but its properties may be.
 */
using System.Windows.Forms;
using DalmeVik.Config.Xml;
using DalmeVik.Config.IO;

namespace DalmeVik.Config.Tool
{
    public class WindowSettings
    {
        #region フィールド

        /// <summary>
        /// Every field starts null and nothing here creates them, so a default instance from Load
        /// has all four properties null, and callers must supply or check them.
        /// </summary>
        private WindowRectangle _WindowRect;
        private SplitPosition _SplitPosition;
        private TagParameterColsSize _TagParamColsSize;
        private ErrorListColsSize _ErrorListColsSize;

        #endregion

        //--------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public WindowSettings()
        {
        }

        #endregion

        //--------------------------------------------------------------------------
        // メソッド
        //--------------------------------------------------------------------------
        #region メソッド

        #region 公開メソッド

        /// <summary>
        /// 呼び出し元で指定したファイルから設定情報を読み込みます。
        /// </summary>
        /// <param name="fileName">XML ファイルのパス</param>
        /// <returns>WindowSettings クラスのインスタンス</returns>
        public static WindowSettings Load(string fileName)
        {
            // オブジェクトをデシリアライズします。
            WindowSettings settings = null;
            // Only DalmeVikFileNotFoundException is caught; any other failure from deserialization
            // reaches the caller.
            try
            {
                settings = ConfigSerializer.Deserialize(typeof(WindowSettings), fileName) as WindowSettings;
            }
            catch (DalmeVikFileNotFoundException)
            {
                // 設定ファイルが無いときはデフォルトの値を使用する
            }

            // Covers both the caught file-not-found case and a result that is null or, through the
            // as-cast, not a WindowSettings.
            if (settings == null)
            {
                settings = new WindowSettings();
            }

            // Never null at this point.
            return settings;
        }

        /// <summary>
        /// 呼び出し元で指定したファイルに設定情報を保存します。
        /// </summary>
        /// <param name="fileName">XML ファイルのパス</param>
        public void Save(string fileName)
        {
            // オブジェクトをシリアライズします。
            ConfigSerializer.Serialize(this, fileName);
        }

        #endregion

        #endregion

        //--------------------------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------------------------
        #region プロパティ

        /// <summary>
        /// アプリケーションのメイン ウィンドウとして使用した時の情報
        /// </summary>
        public WindowRectangle WindowRectangle
        {
            get { return _WindowRect; }
            set { _WindowRect = value; }
        }

        /// <summary>
        /// 分割線の位置
        /// </summary>
        public SplitPosition SplitPosition
        {
            get { return _SplitPosition; }
            set { _SplitPosition = value; }
        }

        /// <summary>
        /// タグパラメータ テーブルのカラム値
        /// </summary>
        public TagParameterColsSize TagParameterColsSize
        {
            get { return _TagParamColsSize; }
            set { _TagParamColsSize = value; }
        }

        /// <summary>
        /// エラーリスト テーブルのカラム値
        /// </summary>
        public ErrorListColsSize ErrorListColsSize
        {
            get { return _ErrorListColsSize; }
            set { _ErrorListColsSize = value; }
        }

        #endregion
    }
}
