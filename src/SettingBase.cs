/*
 * Loads and saves the reader's window, layout, font and reading-position settings as XML through
 * one EverySettings instance held in fileSettings. 設定読み込み deserializes the file and copies its
 * values into the Reader form, the Set struct and the four labels passed in, applying each group
 * only when its flag marks it as customized. 設定保存元 fills the same instance from the current state,
 * computes those flags, and serializes it back. Set carries the layout values and compares them
 * field by field against defaults.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace AozoraDocumentReader2005
{
    public class SettingBase
    {
        /// <summary>
        /// 設定保存元 assigns every property before serializing, so no value read by 設定読み込み is written
        /// back unchanged.
        /// </summary>
        private EverySettings fileSettings = new EverySettings();

        /// <summary>
        /// Set to true when the loaded settings restore a maximized window; this class never sets
        /// it back to false.
        /// </summary>
        public bool 初期最大化;

        /// <summary>
        /// Throws whatever opening, deserializing or applying the file throws, unlike 設定保存元, which
        /// reports its errors itself; values copied before a failure stay applied.
        /// </summary>
        public void 設定読み込み(string 設定ファイル名, Reader リーダークラス, ref Set 基本設定, ref int 源文字位置, System.Windows.Forms.Label ラベル元, System.Windows.Forms.Label ラベル太字元, System.Windows.Forms.Label ラベルルビ元, System.Windows.Forms.Label ラベル左ルビ元)
        {
            try
            {
                XmlSerializer f = new XmlSerializer(typeof(EverySettings));
                using (FileStream fileStream = new FileStream(設定ファイル名, FileMode.Open))
                {
                    fileSettings = (EverySettings)f.Deserialize(fileStream);
                }

                源文字位置 = fileSettings.Position;

                if (fileSettings.SetOriginal)
                {
                    リーダークラス.縦書き = fileSettings.Vertical;
                    リーダークラス.トラックバー有効 = fileSettings.TrackBar;
                    リーダークラス.トラックバーラージチェンジ = fileSettings.TkbLargeChange;

                    基本設定.トラックバーラージチェンジ = fileSettings.TkbLargeChange;

                    リーダークラス.Height = fileSettings.Height;
                    リーダークラス.Width = fileSettings.Width;

                    基本設定.縦書き = fileSettings.Vertical;
                    基本設定.トラックバー有効 = fileSettings.TrackBar;

                    // Size is assigned before maximizing, and 設定保存元 saves the size read after
                    // restoring Normal, so these are the normal bounds.
                    if (fileSettings.WinMax)
                    {
                        リーダークラス.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        初期最大化 = true;
                    }

                    基本設定.横幅 = fileSettings.Width;
                    基本設定.縦幅 = fileSettings.Height;
                    基本設定.横マージン = fileSettings.XMargin;
                    基本設定.縦マージン = fileSettings.YMargin;
                    基本設定.文字間 = fileSettings.LetterSpace;
                    基本設定.行間 = fileSettings.LineSpace;
                    基本設定.ルビ間 = fileSettings.RubiSpace;
                    基本設定.左ルビ間 = fileSettings.RubiLeftSpace;
                }

                if (fileSettings.LblFontOriginal)
                {
                    ラベル元.Font = new System.Drawing.Font(fileSettings.LblFontName, fileSettings.LblFontSize, fileSettings.LblFontStyle);
                    ラベル太字元.Font = new Font(fileSettings.LblFontBoldName, fileSettings.LblFontBoldSize, fileSettings.LblFontBoldStyle);
                }

                if (fileSettings.LblRubiFontOriginal)
                {
                    ラベルルビ元.Font = new Font(fileSettings.LblRubiFontName, fileSettings.LblRubiFontSize, fileSettings.LblRubiFontStyle);
                }
                リーダークラス.ルビ有効 = fileSettings.LblRubiVisible;

                if (fileSettings.LblRubiLeftFontOriginal)
                {
                    ラベル左ルビ元.Font = new Font(fileSettings.LblRubiLeftFontName, fileSettings.LblRubiLeftFontSize, fileSettings.LblRubiLeftFontStyle);
                }
                リーダークラス.左ルビ有効 = fileSettings.LblRubiLeftVisible;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the current state into fileSettings and overwrites the file, creating its folder
        /// when missing. Any exception, such as one from creating the folder or writing the file,
        /// is shown in a warning box and not rethrown, so the caller is not told whether the save
        /// happened.
        /// </summary>
        public void 設定保存元(string 設定ファイル名, int 源文字位置, bool ラベル独自, bool ルビラベル独自, bool 左ルビラベル独自, Reader リーダークラス, Set 基本設定, Set デフォルト基本設定, System.Windows.Forms.Label ラベル元, System.Windows.Forms.Label ラベル太字元, System.Windows.Forms.Label ラベルルビ元, System.Windows.Forms.Label ラベル左ルビ元)
        {
            try
            {
                fileSettings.Position = 源文字位置;

                // Stored as a flag rather than as the values: when 基本設定 equals the defaults, the
                // next load skips every layout value and the caller's defaults stay in effect.
                fileSettings.SetOriginal = !(基本設定.SameAs(デフォルト基本設定));

                fileSettings.Vertical = リーダークラス.縦書き;
                fileSettings.TrackBar = リーダークラス.トラックバー有効;
                fileSettings.TkbLargeChange = リーダークラス.トラックバーラージチェンジ;
                fileSettings.WinMax = リーダークラス.ウインドウ最大化;

                // WinMax was read just above, so restoring Normal here makes the Height and Width
                // saved next the normal size rather than the maximized bounds; the form stays
                // unmaximized afterwards.
                if (リーダークラス.ウインドウ最大化)
                {
                    リーダークラス.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }

                fileSettings.Height = リーダークラス.Height;
                fileSettings.Width = リーダークラス.Width;
                fileSettings.XMargin = 基本設定.横マージン;
                fileSettings.YMargin = 基本設定.縦マージン;
                fileSettings.LetterSpace = 基本設定.文字間;
                fileSettings.LineSpace = 基本設定.行間;
                fileSettings.RubiSpace = 基本設定.ルビ間;
                fileSettings.RubiLeftSpace = 基本設定.左ルビ間;
                // Font names, sizes and styles are saved even when a flag is false; the flags
                // alone decide whether 設定読み込み applies them.
                fileSettings.LblFontOriginal = ラベル独自;
                fileSettings.LblFontName = ラベル元.Font.Name;
                fileSettings.LblFontSize = ラベル元.Font.Size;
                fileSettings.LblFontStyle = ラベル元.Font.Style;
                fileSettings.LblFontBoldName = ラベル太字元.Font.Name;
                fileSettings.LblFontBoldSize = ラベル太字元.Font.Size;
                fileSettings.LblFontBoldStyle = ラベル太字元.Font.Style;
                fileSettings.LblRubiVisible = リーダークラス.ルビ有効;
                fileSettings.LblRubiFontOriginal = ルビラベル独自;
                fileSettings.LblRubiFontName = ラベルルビ元.Font.Name;
                fileSettings.LblRubiFontSize = ラベルルビ元.Font.Size;
                fileSettings.LblRubiFontStyle = ラベルルビ元.Font.Style;
                fileSettings.LblRubiLeftVisible = リーダークラス.左ルビ有効;
                fileSettings.LblRubiLeftFontOriginal = 左ルビラベル独自;
                fileSettings.LblRubiLeftFontName = ラベル左ルビ元.Font.Name;
                fileSettings.LblRubiLeftFontSize = ラベル左ルビ元.Font.Size;
                fileSettings.LblRubiLeftFontStyle = ラベル左ルビ元.Font.Style;

                XmlSerializer f = new XmlSerializer(typeof(EverySettings));

                // FileStream with FileMode.Create creates the file but not missing directories, so
                // the folder is made first.
                if (!Directory.Exists(Path.GetDirectoryName(設定ファイル名)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(設定ファイル名));
                }

                // FileMode.Create truncates an existing file, so the old contents are replaced
                // entirely.
                using (FileStream fileStream = new FileStream(設定ファイル名, FileMode.Create))
                {
                    f.Serialize(fileStream, fileSettings);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "設定ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// A value type, so 設定読み込み takes it by ref to make its changes reach the caller, while
        /// 設定保存元 receives copies.
        /// </summary>
        public struct Set
        {
            public bool 縦書き;
            public bool トラックバー有効;
            public int 横幅;
            public int 縦幅;
            public int 横マージン;
            public int 縦マージン;
            public int 文字間;
            public int 行間;
            public int ルビ間;
            public int 左ルビ間;
            public int トラックバーラージチェンジ;

            /// <summary>
            /// Compares all eleven fields and returns false at the first difference; a field added
            /// to Set needs a check here too, or changes to it will not set SetOriginal.
            /// </summary>
            public bool SameAs(Set o)
            {
                if (this.縦書き != o.縦書き)
                {
                    return false;
                }
                if (this.トラックバー有効 != o.トラックバー有効)
                {
                    return false;
                }
                if (this.横幅 != o.横幅)
                {
                    return false;
                }
                if (this.縦幅 != o.縦幅)
                {
                    return false;
                }
                if (this.横マージン != o.横マージン)
                {
                    return false;
                }
                if (this.縦マージン != o.縦マージン)
                {
                    return false;
                }
                if (this.文字間 != o.文字間)
                {
                    return false;
                }
                if (this.行間 != o.行間)
                {
                    return false;
                }
                if (this.ルビ間 != o.ルビ間)
                {
                    return false;
                }
                if (this.左ルビ間 != o.左ルビ間)
                {
                    return false;
                }
                if (this.トラックバーラージチェンジ != o.トラックバーラージチェンジ)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// XmlSerializer writes each public read/write property as an element named after the
        /// property, ignores the private fields, and relies on the implicit public parameterless
        /// constructor. On load, an element missing from the file leaves its property at the
        /// default, so renaming a property drops its saved value.
        /// </summary>
        public class EverySettings
        {
            private int position;
            private bool setOriginal;       //設定変更フラグ
            private bool vertical;
            private bool trackBar;
            private bool winMax;            //ウインドウ最大化フラグ
            private int height;
            private int width;
            private int xMargin;
            private int yMargin;
            private int letterSpace;        //文字スペース
            private int lineSpace;          //行スペース
            private int rubiSpace;
            private int rubiLeftSpace;
            private int tkbLargeChange;

            private bool lblFontOriginal;   //ラベルフォント変更フラグ
            private string lblFontName;
            private float lblFontSize;
            private FontStyle lblFontStyle;
            private string lblFontBoldName;
            private float lblFontBoldSize;
            private FontStyle lblFontBoldStyle;
            private bool lblRubiFontOriginal;//ルビラベルフォント変更フラグ
            private bool lblRubiVisible;
            private string lblRubiFontName;
            private float lblRubiFontSize;
            private FontStyle lblRubiFontStyle;
            private bool lblRubiLeftFontOriginal;//左ルビラベルフォント変更フラグ
            private bool lblRubiLeftVisible;
            private string lblRubiLeftFontName;
            private float lblRubiLeftFontSize;
            private FontStyle lblRubiLeftFontStyle;

            /// <summary>
            /// Holds the 源文字位置 passed to 設定保存元, and 設定読み込み hands it back regardless of SetOriginal.
            /// </summary>
            public int Position
            {
                get { return position; }
                set { position = value; }
            }

            /// <summary>
            /// On load, gates every window and layout value, WinMax included; Position and the two
            /// ruby visibility flags are read regardless.
            /// </summary>
            public bool SetOriginal
            {
                get { return setOriginal; }
                set { setOriginal = value; }
            }

            public bool Vertical
            {
                get { return vertical; }
                set { vertical = value; }
            }

            public bool TrackBar
            {
                get { return trackBar; }
                set { trackBar = value; }
            }

            /// <summary>
            /// Applied on load only under SetOriginal, so a maximized window with default layout
            /// values reopens unmaximized.
            /// </summary>
            public bool WinMax
            {
                get { return winMax; }
                set { winMax = value; }
            }

            /// <summary>
            /// Read after the window is restored to Normal on save; on load it sizes both the form
            /// and 基本設定.縦幅.
            /// </summary>
            public int Height
            {
                get { return height; }
                set { height = value; }
            }

            public int Width
            {
                get { return width; }
                set { width = value; }
            }

            public int XMargin
            {
                get { return xMargin; }
                set { xMargin = value; }
            }

            public int YMargin
            {
                get { return yMargin; }
                set { yMargin = value; }
            }

            public int LetterSpace
            {
                get { return letterSpace; }
                set { letterSpace = value; }
            }

            public int LineSpace
            {
                get { return lineSpace; }
                set { lineSpace = value; }
            }

            public int RubiSpace
            {
                get { return rubiSpace; }
                set { rubiSpace = value; }
            }

            public int RubiLeftSpace
            {
                get { return rubiLeftSpace; }
                set { rubiLeftSpace = value; }
            }

            /// <summary>
            /// On load it is copied to both the form and 基本設定; on save it is read from the form.
            /// </summary>
            public int TkbLargeChange
            {
                get { return tkbLargeChange; }
                set { tkbLargeChange = value; }
            }

            /// <summary>
            /// Gates both the regular and bold label fonts on load, while each ruby flag gates one
            /// label.
            /// </summary>
            public bool LblFontOriginal
            {
                get { return lblFontOriginal; }
                set { lblFontOriginal = value; }
            }

            public string LblFontName
            {
                get { return lblFontName; }
                set { lblFontName = value; }
            }

            public float LblFontSize
            {
                get { return lblFontSize; }
                set { lblFontSize = value; }
            }

            /// <summary>
            /// FontStyle is a flags enum, so XmlSerializer writes combined styles as
            /// space-separated names.
            /// </summary>
            public FontStyle LblFontStyle
            {
                get { return lblFontStyle; }
                set { lblFontStyle = value; }
            }

            public string LblFontBoldName
            {
                get { return lblFontBoldName; }
                set { lblFontBoldName = value; }
            }

            public float LblFontBoldSize
            {
                get { return lblFontBoldSize; }
                set { lblFontBoldSize = value; }
            }

            public FontStyle LblFontBoldStyle
            {
                get { return lblFontBoldStyle; }
                set { lblFontBoldStyle = value; }
            }

            public bool LblRubiFontOriginal
            {
                get { return lblRubiFontOriginal; }
                set { lblRubiFontOriginal = value; }
            }

            /// <summary>
            /// Applied on load regardless of LblRubiFontOriginal, unlike the ruby font values.
            /// </summary>
            public bool LblRubiVisible
            {
                get { return lblRubiVisible; }
                set { lblRubiVisible = value; }
            }

            public string LblRubiFontName
            {
                get { return lblRubiFontName; }
                set { lblRubiFontName = value; }
            }

            public float LblRubiFontSize
            {
                get { return lblRubiFontSize; }
                set { lblRubiFontSize = value; }
            }

            public FontStyle LblRubiFontStyle
            {
                get { return lblRubiFontStyle; }
                set { lblRubiFontStyle = value; }
            }

            public bool LblRubiLeftFontOriginal
            {
                get { return lblRubiLeftFontOriginal; }
                set { lblRubiLeftFontOriginal = value; }
            }

            /// <summary>
            /// Like LblRubiVisible, applied on load with no gating flag.
            /// </summary>
            public bool LblRubiLeftVisible
            {
                get { return lblRubiLeftVisible; }
                set { lblRubiLeftVisible = value; }
            }

            public string LblRubiLeftFontName
            {
                get { return lblRubiLeftFontName; }
                set { lblRubiLeftFontName = value; }
            }

            public float LblRubiLeftFontSize
            {
                get { return lblRubiLeftFontSize; }
                set { lblRubiLeftFontSize = value; }
            }

            /// <summary>
            /// Used on load together with its name and size only when LblRubiLeftFontOriginal is
            /// set.
            /// </summary>
            public FontStyle LblRubiLeftFontStyle
            {
                get { return lblRubiLeftFontStyle; }
                set { lblRubiLeftFontStyle = value; }
            }
        }
    }
}
