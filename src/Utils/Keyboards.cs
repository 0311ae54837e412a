/*
 * Builds, for each key in a fixed set, the input records needed to simulate pressing it, along
 * with the character that key produces under the current keyboard layout. Refresh walks Map, asks
 * Windows through ToUnicodeEx which text each key yields, and stores a PKey whose KeyDown, KeyUp
 * and KeyPress arrays hold records laid out like the Win32 INPUT structure. Map starts with every
 * value null, so Refresh must run before entries are read, and again after the layout changes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Solrofen.Utils
{
	public class Keyboards
	{
		public static Dictionary<Keys, PKey> Map = new Dictionary<Keys, PKey>()
		{
			{ Keys.A, null }, { Keys.B, null }, { Keys.C, null }, { Keys.D, null }, { Keys.E, null },
			{ Keys.F, null }, { Keys.G, null }, { Keys.H, null }, { Keys.I, null }, { Keys.J, null },
			{ Keys.K, null }, { Keys.L, null }, { Keys.M, null }, { Keys.N, null }, { Keys.O, null },
			{ Keys.P, null }, { Keys.Q, null }, { Keys.R, null }, { Keys.S, null }, { Keys.T, null },
			{ Keys.U, null }, { Keys.V, null }, { Keys.W, null }, { Keys.X, null }, { Keys.Y, null },
			{ Keys.Z, null },

			{ Keys.Enter, null },
			{ Keys.Space, null },
			{ Keys.Escape, null },

			{ Keys.ShiftKey, null },{ Keys.ControlKey, null },{ Keys.Menu, null },
			{ Keys.Apps, null },{ Keys.LWin, null },{ Keys.RWin, null },{ Keys.Capital, null },

			{ Keys.Back, null },{ Keys.Tab, null },
			{ Keys.Home, null },{ Keys.End, null },{ Keys.PageUp, null },{ Keys.PageDown, null },
			{ Keys.Insert, null },{ Keys.Delete, null },
			{ Keys.PrintScreen, null },

			{ Keys.Up, null },{ Keys.Down, null },{ Keys.Left, null },{ Keys.Right, null },

			{ Keys.D1, null },{ Keys.D2, null },{ Keys.D3, null },{ Keys.D4, null },
			{ Keys.D5, null },{ Keys.D6, null },{ Keys.D7, null },{ Keys.D8, null },{ Keys.D9, null },
			{ Keys.D0, null },

			{ Keys.NumPad1, null },{ Keys.NumPad2, null },{ Keys.NumPad3, null },{
		Keys.NumPad4, null },
			{ Keys.NumPad5, null },{ Keys.NumPad6, null },{ Keys.NumPad7, null },{ Keys.NumPad8, null },{ Keys.NumPad9, null },
			{ Keys.NumPad0, null },{ Keys.NumLock, null },{ Keys.Multiply, null },{ Keys.Add, null },{ Keys.Subtract, null },
			{ Keys.Decimal, null },{ Keys.Divide, null },

			{ Keys.OemSemicolon, null },{ Keys.Oemplus, null  },{ Keys.Oemcomma, null },
			{ Keys.OemPeriod, null },{Keys.OemMinus, null },{ Keys.OemQuestion, null },
			{ Keys.Oemtilde, null },{ Keys.OemOpenBrackets, null },{ Keys.OemCloseBrackets, null },{
		Keys.OemBackslash, null },{ Keys.OemQuotes, null },

			{ Keys.F1, null },{ Keys.F2, null },{ Keys.F3, null },{ Keys.F4, null },
			{ Keys.F5, null },{ Keys.F6, null },{ Keys.F7, null },{ Keys.F8, null },
			{ Keys.F9, null },{ Keys.F10, null },{ Keys.F11, null },{ Keys.F12, null }
      };

		//Map情報を現在のキーボードに合わせて更新する
		public static void Refresh()
		{
			// The loop runs over a copy because assigning through the indexer while enumerating
			// the dictionary itself invalidates the enumerator and throws
			// InvalidOperationException.
			foreach (var key in Map.ToArray())
			{
				PKey k = MakePKey(KeyCodeToUnicode(key.Key), key.Key, false);
				if (k != null)
				{
					Map[key.Key] = k;
				}
			}
		}

		//キーコードを
		[DllImport("user32.dll", EntryPoint = "MapVirtualKeyA")]
		public static extern int MapVirtualKey(int wCode, int wMapType);

		/// <summary>
		/// GetKeyboardState fills one byte per virtual key, and a set high bit (0x80) marks that
		/// key as down; KeyCodeToUnicode relies on this when it forces Shift.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool GetKeyboardState(byte[] lpKeyState);

		/// <summary>
		/// KeyCodeToUnicode uses this uint overload, while MakePKey calls the public int overload
		/// bound to MapVirtualKeyA. Both take the mapping type as their second argument.
		/// </summary>
		[DllImport("user32.dll")]
		static extern uint MapVirtualKey(uint uCode, uint uMapType);

		/// <summary>
		/// Passing 0 as idThread returns the layout of the calling thread.
		/// </summary>
		[DllImport("user32.dll")]
		static extern IntPtr GetKeyboardLayout(uint idThread);
		[DllImport("user32.dll")]
		static extern int ToUnicodeEx(
				uint wVirtKey,  // 仮想キーコード
				uint wScanCode,  // スキャンコード
				byte[] lpKeyState, // 現在のキーボードの状態を保持するバッファ
				[Out, MarshalAs(UnmanagedType.LPWStr)]StringBuilder pwszBuff, //バッファ
				int cchBuff,   // バッファサイズ
				uint wFlags,   // 0固定
				IntPtr dwhkl);  // キーボードレイアウトのハンドル
		/// <summary>
		/// Flag values for KeyboardInput.Flags: EXTENDEDKEY puts the 0xE0 prefix before ScanCode,
		/// KEYUP marks a release, and SCANCODE makes Windows take the key from ScanCode and ignore
		/// VirtualKey.
		/// </summary>
		public const int KEYEVENTF_EXTENDEDKEY = 0x0001;
		public const int KEYEVENTF_KEYUP = 0x0002;
		public const int KEYEVENTF_SCANCODE = 0x0008;
		/// <summary>
		/// Mapping type 0 asks MapVirtualKey for the scan code of a virtual key; a result of 0
		/// means no translation exists.
		/// </summary>
		public const int MAPVK_VK_TO_VSC = 0;
		/// <summary>
		/// Returns the text the key would type in the current keyboard state. It returns an empty
		/// string when GetKeyboardState fails or the key produces no character.
		/// </summary>
		private static string KeyCodeToUnicode(Keys key, bool shift = false)
		{
			// 常時バッファからキー状態を得られるよう、GetKeyboardState がキモです。
			byte[] keyStates = new byte[256];
			if (!GetKeyboardState(keyStates))
				return "";
			if (shift)
			{
				// Setting the high bit of the Shift entry makes ToUnicodeEx treat Shift as held,
				// so the shifted character comes back.
				keyStates[(int)Keys.ShiftKey] = 0x80;
			}

			// Keys 列挙型で得たキーを ToUnicodeEx に渡せる値へ変更します。
			uint scanCode = MapVirtualKey((uint)key, MAPVK_VK_TO_VSC);
			// アクティブ ウィンドウのキーボード レイアウトを取得します。

			IntPtr kbLayout = GetKeyboardLayout(0);

			// バッファスペースを用意します。スペース不足は失敗するようです。
			StringBuilder sbString = new StringBuilder();
			// ついに変換、変換、変換！
			ToUnicodeEx((uint)key, scanCode, keyStates, sbString, 5, 0, kbLayout);
			// 出来上がり！
			return sbString.ToString();
		}

		/// <summary>
		/// Holds everything needed to inject one key. Code mirrors VKey as an int, Keyboard holds
		/// the culture name of the input language active when the object was built, and KeyPress is
		/// a down record followed by an up record, so one call presses and releases the key.
		/// </summary>
		public class PKey
		{
			public Keys VKey { get; set; }
			public bool Shift { get; set; }
			public bool Ctrl { get; set; }
			public bool Alt { get; set; }
			public string Keyboard { get; set; }
			public string Key { get; set; }

			public Input[] KeyDown { get; set; }
			public Input[] KeyUp { get; set; }
			public Input[] ShiftPress { get; set; }
			public Input[] KeyPress { get; set; }

			public int Code { get; set; }
		}

		public class KeySetting
		{
			public string Key { get; set; }
			public string Display { get; set; }
			public int Width;
			public int Height;
			public bool Enable = false;
			public string Icon = "";
			/// <summary>
			/// Writes the setting through Entity under the one-letter names K, D, W, H and I, with
			/// Width and Height as decimal text. Enable is not written.
			/// </summary>
			public string ToJson()
			{
				var entity = new Entity();
				entity.Set("K", Key);
				entity.Set("D", Display);
				entity.Set("W", Width.ToString());
				entity.Set("H", Height.ToString());
				entity.Set("I", Icon);
				return entity.ToJSONString();
			}
		}

		/// <summary>
		/// Both branches fill one down record, one up record and a two-record press (down, then
		/// up), each with Type 1, the INPUT_KEYBOARD value. Only the low byte of the scan code is
		/// kept.
		/// </summary>
		private static PKey MakePKey(string key, Keys vkey, bool Shift)
		{
			PKey pk = new PKey();
			pk.Keyboard = System.Windows.Forms.InputLanguage.CurrentInputLanguage.Culture.Name;
			pk.Key = key;
			pk.VKey = vkey;
			pk.Shift = Shift;
			pk.Code = (int)vkey;
			int sc = 0;

			//Windows、メニューキー等は拡張キーでエンコードが必要。
			if (vkey == Keys.LWin || vkey == Keys.RWin || vkey == Keys.Apps)
			{
				// For the Windows and application keys the records carry VirtualKey and no
				// SCANCODE flag, so Windows identifies them by virtual-key code. Flags is 0 for
				// down and 0x0002 for up.
				pk.KeyDown = new Keyboards.Input[1] { new Input() };
				pk.KeyUp = new Keyboards.Input[1] { new Input() };
				pk.KeyPress = new Keyboards.Input[2] { new Input(), new Input() };
				sc = Keyboards.MapVirtualKey((int)vkey, MAPVK_VK_TO_VSC);
				pk.KeyDown[0].Type = 1;
				pk.KeyDown[0].ui.Keyboard.VirtualKey = (short)vkey;
				pk.KeyDown[0].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyDown[0].ui.Keyboard.Flags =0;
				pk.KeyDown[0].ui.Keyboard.Time = 0;
				pk.KeyDown[0].ui.Keyboard.ExtraInfo = IntPtr.Zero;
				pk.KeyUp[0].Type = 1;
				pk.KeyUp[0].ui.Keyboard.VirtualKey = (short)vkey;
				pk.KeyUp[0].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyUp[0].ui.Keyboard.Flags =KEYEVENTF_KEYUP;
				pk.KeyUp[0].ui.Keyboard.Time = 0;
				pk.KeyUp[0].ui.Keyboard.ExtraInfo = IntPtr.Zero;

				pk.KeyPress[0].Type = 1;
				pk.KeyPress[0].ui.Keyboard.VirtualKey = (short)vkey;
				pk.KeyPress[0].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyPress[0].ui.Keyboard.Flags =0;
				pk.KeyPress[0].ui.Keyboard.Time = 0;
				pk.KeyPress[0].ui.Keyboard.ExtraInfo = IntPtr.Zero;
				pk.KeyPress[1].Type = 1;
				pk.KeyPress[1].ui.Keyboard.VirtualKey = (short)vkey;
				pk.KeyPress[1].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyPress[1].ui.Keyboard.Flags = KEYEVENTF_KEYUP;
				pk.KeyPress[1].ui.Keyboard.Time = 0;
				pk.KeyPress[1].ui.Keyboard.ExtraInfo = IntPtr.Zero;
			}
			else
			{
				// All other keys leave VirtualKey at 0 and are sent by scan code: down uses Flags
				// 0x0008 and up uses 0x0008 | 0x0002 = 0x000A. The active layout then decides
				// which character results. Page Up/Down, End, Home, the arrows, Insert, Delete and
				// the keypad's Divide share their scan code with a keypad or main key, so they
				// also carry EXTENDEDKEY.
				int ext = (vkey >= Keys.PageUp && vkey <= Keys.Down) || vkey == Keys.Insert || vkey == Keys.Delete || vkey == Keys.Divide ? KEYEVENTF_EXTENDEDKEY : 0;
				pk.KeyDown = new Keyboards.Input[1] { new Input() };
				pk.KeyUp = new Keyboards.Input[1] { new Input() };
				pk.KeyPress = new Keyboards.Input[2] { new Input(), new Input() };
				//* WMAP_VK_TO_VSC(= 0)は仮想キーコードを入力パラメータとして文字と関連付けられたスキャンコードを返す
				//* USキーボードで'A'は0x1E
				sc = Keyboards.MapVirtualKey((int)vkey, MAPVK_VK_TO_VSC);
				pk.KeyDown[0].Type = 1;
				pk.KeyDown[0].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyDown[0].ui.Keyboard.Flags = KEYEVENTF_SCANCODE | ext;
				pk.KeyDown[0].ui.Keyboard.Time = 0;
				pk.KeyDown[0].ui.Keyboard.ExtraInfo = IntPtr.Zero;
				pk.KeyUp[0].Type = 1;
				pk.KeyUp[0].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyUp[0].ui.Keyboard.Flags = KEYEVENTF_SCANCODE | KEYEVENTF_KEYUP | ext;
				pk.KeyUp[0].ui.Keyboard.Time = 0;
				pk.KeyUp[0].ui.Keyboard.ExtraInfo = IntPtr.Zero;

				pk.KeyPress[0].Type = 1;
				pk.KeyPress[0].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyPress[0].ui.Keyboard.Flags = KEYEVENTF_SCANCODE | ext;
				pk.KeyPress[0].ui.Keyboard.Time = 0;
				pk.KeyPress[0].ui.Keyboard.ExtraInfo = IntPtr.Zero;
				pk.KeyPress[1].Type = 1;
				pk.KeyPress[1].ui.Keyboard.ScanCode = (short)(sc & 0xFF);
				pk.KeyPress[1].ui.Keyboard.Flags = KEYEVENTF_SCANCODE | KEYEVENTF_KEYUP | ext;
				pk.KeyPress[1].ui.Keyboard.Time = 0;
				pk.KeyPress[1].ui.Keyboard.ExtraInfo = IntPtr.Zero;
			}

			return pk;
		}

		#region "ネイティブ実装"
		/// <summary>
		/// Field order and sizes follow the native KEYBDINPUT structure; reordering them would
		/// break marshalling.
		/// </summary>
		public struct KeyboardInput
		{
			public short VirtualKey;

			public short ScanCode;

			public int Flags;

			public int Time;

			public IntPtr ExtraInfo;
		}

		public struct HardwareInput
		{
			public int uMsg;

			public short wParamL;

			public short wParamH;
		}

		/// <summary>
		/// Mirrors the native MOUSEINPUT structure. As the largest union member, it sets the
		/// union's size.
		/// </summary>
		public struct MouseInput
		{
			public int X;

			public int Y;

			public int Data;

			public int Flags;

			public int Time;

			public IntPtr ExtraInfo;
		}

		/// <summary>
		/// All three members start at offset 0, so they overlay one another like the native union,
		/// and only the member matching Input.Type is meaningful.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct InputUnion
		{
			[FieldOffset(0)]
			public MouseInput Mouse;

			[FieldOffset(0)]
			public KeyboardInput Keyboard;

			[FieldOffset(0)]
			public HardwareInput Hardware;
		}

		/// <summary>
		/// Type selects which union member is read; MakePKey writes only 1, the keyboard kind.
		/// </summary>
		public struct Input
		{
			public int Type;

			public InputUnion ui;
		}

		#endregion
	}
}
