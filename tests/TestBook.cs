/*
 * Builds sample books as text files in fresh temp folders and opens them in a Reader through its
 * stored current-file setting. It reaches Reader's non-public fields and methods by reflection,
 * reads the "n/m" page label, and collects the unnamed labels the page drawer places. Modal
 * dialogs are driven by a timer that polls open forms while the call that opens them blocks.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AozoraDocumentReader2005;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AozoraDocumentReader.Tests
{
    // 試験用の本を書き、Reader で開き、Reader の非公開の部品に手を届かせる
    static class 試験用
    {
        /// <summary>
        /// Only instance members match, so a static name gives null from GetField or GetMethod and
        /// the helpers then throw NullReferenceException.
        /// </summary>
        const BindingFlags 非公開 = BindingFlags.NonPublic | BindingFlags.Instance;

        public static string 本を書く(IEnumerable<string> 行)
        {
            // A new GUID folder per call keeps each test's book apart even though every file is
            // named 小径.txt.
            string フォルダ = Path.Combine(Path.GetTempPath(), "adr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(フォルダ);
            string ファイル名 = Path.Combine(フォルダ, "小径.txt");
            File.WriteAllLines(ファイル名, 行);
            return ファイル名;
        }

        // 注記をひととおり含み、既定の窓で数ページになる本。「小径」は初めと終わりにある
        public static string 見本()
        {
            List<string> 行 = new List<string> {
                "春の小径《こみち》",
                "",
                "　私は｜珈琲《コーヒー》を飲み、決めていた［＃「決めていた」に傍点］。",
                "学而時習［＃レ］之、不［＃二］亦説［＃一］乎",
                "　これは大切な言葉［＃「大切な言葉」は太字］です。",
            };
            // Sixty identical lines push the final 小径 line several pages past the first one.
            for (int i = 0; i < 60; i++)
            {
                行.Add("　朝の光が窓から差し込み、部屋の中を静かに照らしていた。");
            }
            行.Add("　小径は川に沿って続いていた。");
            return 本を書く(行);
        }

        public static Reader 開く(string ファイル名)
        {
            // The settings class is found by name and its shared Default instance is changed
            // before the Reader is constructed and shown.
            ApplicationSettingsBase 設定 = (ApplicationSettingsBase)typeof(Reader).Assembly
                .GetType("AozoraDocumentReader2005.Properties.Settings").GetProperty("Default").GetValue(null, null);
            設定["CurrentFileName"] = ファイル名;
            Reader リーダー = new Reader();
            リーダー.Show();
            return リーダー;
        }

        public static T 部品<T>(object 相手, string 名前)
        {
            // The field is looked up on the runtime type only, so a private field declared on a
            // base class is not found.
            return (T)相手.GetType().GetField(名前, 非公開).GetValue(相手);
        }

        public static object 呼ぶ(object 相手, string 名前, params object[] 引数)
        {
            return 相手.GetType().GetMethod(名前, 非公開).Invoke(相手, 引数);
        }

        // イベントを Control.OnXxx から起こす。デザイナのつなぎ方ごと通る
        public static void 起こす(Control 相手, string 名前, EventArgs 引数)
        {
            // The protected base method is invoked, and since the call dispatches virtually, any
            // override and the attached handlers still run.
            typeof(Control).GetMethod(名前, 非公開).Invoke(相手, new object[] { 引数 });
        }

        public static void 押す(Control 相手, Keys キー)
        {
            起こす(相手, "OnKeyDown", new KeyEventArgs(キー));
            起こす(相手, "OnKeyUp", new KeyEventArgs(キー));
        }

        public static void 選ぶ(Reader リーダー, string メニュー)
        {
            部品<ToolStripMenuItem>(リーダー, メニュー).PerformClick();
        }

        public static string ページ(Reader リーダー)
        {
            return 部品<Label>(リーダー, "lblPage").Text;
        }

        public static int ページ数(Reader リーダー)
        {
            // For a label of "3/12", the part after '/' gives 12.
            return int.Parse(ページ(リーダー).Split('/')[1]);
        }

        // PageDrawClass が置いたラベル（名前のないもの）
        public static List<Label> 描画ラベル(Reader リーダー)
        {
            return リーダー.Controls.OfType<Label>().Where(l => string.IsNullOrEmpty(l.Name)).ToList();
        }

        public static string 本文(Reader リーダー)
        {
            Font 本文フォント = 部品<Label>(リーダー, "lblSeed").Font;
            // Only labels at the lblSeed font size count as body text, joined in control order.
            return string.Concat(描画ラベル(リーダー).Where(l => l.Font.Size == 本文フォント.Size).Select(l => l.Text));
        }

        // 源文字位置の文字が今のページにある（次のページはその後から始まる）
        public static void 同じ場所(Reader リーダー, int 源文字位置)
        {
            PageDrawClass ページ描画クラス = 部品<PageDrawClass>(リーダー, "ページ描画クラス");
            // The current page must start at or before the position and the next page after it;
            // the check leaves the Reader one page further on.
            Xunit.Assert.True(ページ描画クラス.源文字位置計算() <= 源文字位置);
            ページ描画クラス.次ページ();
            Xunit.Assert.True(ページ描画クラス.源文字位置計算() > 源文字位置);
        }

        // モーダルの画面が開いたら操作し、閉じる。例外は閉じた後に投げ直す
        public static void 画面で<T>(Action<T> 操作, Action 開く) where T : Form
        {
            Exception 失敗 = null;
            // A Windows Forms timer ticks on the UI thread, which the modal loop keeps pumping
            // while 開く blocks.
            Timer タイマー = new Timer();
            タイマー.Interval = 50;
            タイマー.Tick += delegate
            {
                T 画面 = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (画面 == null || 画面.Visible == false)
                {
                    return;
                }
                // Stopping first keeps later ticks from running the action again.
                タイマー.Stop();
                try
                {
                    操作(画面);
                }
                catch (Exception e)
                {
                    失敗 = e;
                }
                // The action may close the dialog itself; closing it otherwise ends the modal loop
                // so 開く returns.
                if (画面.Visible == true)
                {
                    画面.Close();
                }
            };
            タイマー.Start();
            開く();
            タイマー.Dispose();
            if (失敗 != null)
            {
                throw new Exception("画面の操作に失敗", 失敗);
            }
        }
    }
}
