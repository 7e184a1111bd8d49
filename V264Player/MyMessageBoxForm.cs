/*
 * Shows standard message boxes that are top-most and centred on the screen holding the owner form.
 * Each Show overload makes sure the caption is not empty and then passes a new MyMessageBoxForm as
 * the owner. The form's constructor starts a background thread that polls for a dialog window with
 * that caption. When MessageBox.Show has created the box, the thread moves it to the centre of the
 * owner's screen. The caption is the only key used to find the box.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace V264Player
{
	public class MyMessageBoxForm : Form
	{
		#region 外部プロセスから移動する用のImport

		/// <summary>指定したウィンドウのハンドルを取得するのに使用します</summary>
		[DllImport("user32.dll", EntryPoint="FindWindow")]
		static extern IntPtr FindWindow(string classname,string title);

		/// <summary>指定されたウィンドウのサイズを変更するのに使用します</summary>
		[DllImport("user32.dll", EntryPoint="MoveWindow")]
		static extern void MoveWindow(IntPtr hwnd,int X,int Y,int nWidth,int nHeight,bool rePaint);

		/// <summary>指定されたウィンドウのサイズ情報を取得するのに使用します</summary>
		[DllImport("user32.dll", EntryPoint="GetWindowRect")]
		static extern bool GetWindowRect(IntPtr hwnd,out Rectangle rect);

		/// <summary>
		/// メッセージボックスの位置決め用.
		/// オーナーのいる画面の中央へ、指定したタイトルのメッセージボックスを移動する
		/// </summary>
		/// <param name="owner">位置決めの基準にするフォーム</param>
		/// <param name="title">移動したいメッセージボックスのタイトル</param>
		private MyMessageBoxForm(Form owner, string title)
		{
			// With no owner, or where there is no user32 to move windows with (Mono on Linux),
			// nothing is moved and the box keeps its default position.
			if(owner != null && Environment.OSVersion.Platform == PlatformID.Win32NT) {
				//つまりどの画面にいるかで場所を変える
				Screen s = Screen.FromControl(owner);
				// The screen centre is the bounds origin plus half the size: a second monitor at
				// X=1920 with width 1920 gives a centre X of 2880.
				FindAndMoveMsgBox(s.Bounds.X + s.Bounds.Width / 2, s.Bounds.Y + s.Bounds.Height / 2, true, title);
			}
		}

		/// <summary>
		/// MessageBoxの位置を指定された座標に移動させます。処理は別スレッドで行います
		/// </summary>
		/// <param name="X">移動先のX座標</param>
		/// <param name="Y">移動先のY座標</param>
		/// <param name="repaint">描画しなおすなら得true。とりあえずtrueに設定しておけばいいんじゃね、たぶん</param>
		private void FindAndMoveMsgBox(int x, int y, bool repaint, string title)
		{
			System.Threading.Thread t1 = new System.Threading.Thread(
				() => {
					IntPtr hwnd = IntPtr.Zero;
					//MessageBoxが見つかるまで空回しする...
					while ((hwnd = FindWindow("#32770", title)) == IntPtr.Zero) {
							;
					}   //while

					Rectangle r = new Rectangle();
					GetWindowRect(hwnd, out r);

					// GetWindowRect fills left, top, right and bottom, which land in Rectangle's
					// X, Y, Width and Height fields. The true width is therefore right minus left:
					// a box spanning 100 to 500 gives w = 400.
					int w = r.Width - r.X;
					int h = r.Height - r.Y;

					MoveWindow(hwnd, x - w / 2, y - h / 2, w, h, repaint);
				}
			);

			t1.Start();
		}
		#endregion


		/// <summary>Captionの中身がないならDescriptionに置き換える。それでも置き換えられないなら "*" に置き換える</summary>
		private static string CheckCaption(string caption, string description) {
			if(string.IsNullOrEmpty(caption)) {
				caption = description;
			}

			if(string.IsNullOrEmpty(caption)) {
				caption = "*";
			}

			return caption;
		}   //CheckCaption()
		public static DialogResult Show(Form owner, string description, string caption, MessageBoxButtons buttons) {
			caption = CheckCaption(caption, description);

			return MessageBox.Show(new MyMessageBoxForm(owner, caption) { TopMost = true },
						description, caption, buttons);
		}
		public static DialogResult Show(Form owner, string description, string caption,
											MessageBoxButtons buttons, MessageBoxIcon icon) {
			caption = CheckCaption(caption, description);

			return MessageBox.Show(new MyMessageBoxForm(owner, caption) { TopMost = true },
						description, caption, buttons, icon);
		}
		public static DialogResult Show(Form owner, string description, string caption, MessageBoxButtons buttons,
											MessageBoxIcon icon, MessageBoxDefaultButton button3) {
			caption = CheckCaption(caption, description);

			return MessageBox.Show(new MyMessageBoxForm(owner, caption) { TopMost = true },
										description, caption, buttons, icon, button3);
		}
	}//MyMessageBox
}//V264Player
