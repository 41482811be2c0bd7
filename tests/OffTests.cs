/*
 * Exercises the Off form by raising its controls' Click events, with PATH pointing first at a
 * stubs folder whose programs write to a per-test log directory. Each test gets a freshly shown
 * Off, an empty log directory and the stub-first PATH, and Dispose undoes all three. ClickAndClose
 * catches any window a click opens by polling Application.OpenForms from a timer, describes it and
 * closes it so the click can return. Tests then check those descriptions or wait for lines in the
 * stub log. PATH and OFF_STUB_LOG_DIR are process-wide, which is why test parallelization is
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Sun_Off;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sun_Off.Tests
{
	public class OffTests : IDisposable
	{
		readonly Off off = new Off();
		/// <summary>
		/// A new GUID per test instance gives each test its own log directory, so log and state
		/// files never carry over between tests.
		/// </summary>
		readonly string logDir = Path.Combine(Path.GetTempPath(), "off-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The PATH from before the stubs were added, used by Dispose and by the test that runs
		/// without stubs.
		/// </summary>
		readonly string path = Environment.GetEnvironmentVariable("PATH");

		public OffTests()
		{
			Directory.CreateDirectory(logDir);
			Environment.SetEnvironmentVariable("OFF_STUB_LOG_DIR", logDir);
			// Putting the stubs first makes their programs win over same-named programs later in
			// PATH.
			Environment.SetEnvironmentVariable("PATH", Stubs() + Path.PathSeparator + path);
			// The form must be shown to appear in Application.OpenForms, and to be the owner the
			// opened dialogs are checked against.
			off.Show();
		}

		public void Dispose()
		{
			off.Close();
			Environment.SetEnvironmentVariable("PATH", path);
			Directory.Delete(logDir, true);
		}

		static string Stubs()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs one parent at a time from the test binaries' folder until a folder holding
			// "stubs" is found.
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return Path.Combine(dir, "stubs");
		}

		// Clicks a control of the Off through its Click event, as a user's click does.
		void Click(string control)
		{
			Control c = off.Controls[control];
			// OnClick is protected, so reflection calls it to raise Click as a user's click would.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		// Clicks, and describes and closes each window that the click opens over the Off.
		List<string> ClickAndClose(string control, Func<Form, string> describe)
		{
			var opened = new List<Form>();
			var seen = new List<string>();
			// If the click opens a modal dialog, Click blocks in that dialog's message loop, and
			// this timer still ticks there every 100 ms.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// The list is copied because closing a form changes Application.OpenForms during
				// the loop.
				foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
					if (f != off && !opened.Contains(f))
					{
						opened.Add(f);
						seen.Add(describe(f));
						f.Close();
					}
			};
			timer.Start();
			// Returns once any modal dialog is closed; with no dialog it returns at once and seen
			// stays empty.
			Click(control);
			timer.Dispose();
			return seen;
		}

		// The text of a message box, kept by Mono's message box form in this field.
		static string Message(Form box)
		{
			return box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}

		void WaitForLog(string text)
		{
			string file = Path.Combine(logDir, "off-stubs.log");
			// Polls 100 times, 100 ms apart, so a line has about ten seconds to show up.
			for (int i = 0; i < 100; i++)
			{
				if (File.Exists(file) && File.ReadAllText(file).Contains(text))
					return;
				Thread.Sleep(100);
			}
			throw new Exception("not in the log: " + text);
		}

		[Fact]
		public void StartsWithItsResources()
		{
			var resources = new ResourceManager(typeof(Off));
			Assert.IsType<System.Drawing.Icon>(resources.GetObject("$this.Icon"));
			Assert.NotNull(off.BackgroundImage);
			Assert.NotNull(off.Controls["pictureBox_address"].BackgroundImage);
			Assert.Equal("  시스템 자동 종료", off.Text);
			Assert.True(off.Visible);
		}

		[Fact]
		public void HelpShowsTheLicenceBox()
		{
			string box = Assert.Single(ClickAndClose("label_help", Message));
			Assert.StartsWith("Free Software License: Copyright 2005-2006 JalriLorr.", box);
		}

		[Theory]
		[InlineData("pictureBox_address", "Map")]
		[InlineData("button_church", "Church")]
		[InlineData("button_church_youth", "Church_Youth")]
		[InlineData("button_church_english", "Church_English")]
		public void ClickOpensItsDialogOverTheOff(string control, string dialog)
		{
			List<string> opened = ClickAndClose(control, f => f.GetType().Name + " modal=" + f.Modal + " owned=" + (f.Owner == off) + " picture=" + (f.BackgroundImage != null));
			Assert.Equal(dialog + " modal=True owned=True picture=True", Assert.Single(opened));
		}

		[Fact]
		public void DelayedShutdownIsPendingUntilStopped()
		{
			long before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Assert.Empty(ClickAndClose("button_off_60", Message));
			WaitForLog("shutdown -s -f -t 3600: shutdown scheduled in 3600 s");
			long due = long.Parse(File.ReadAllText(Path.Combine(logDir, "off-shutdown.state")));
			// The state file holds the due time in Unix seconds, and the range allows two seconds
			// of delay: before 1000 and due 4601 give 3601, which passes.
			Assert.InRange(due - before, 3600, 3602);

			Assert.Empty(ClickAndClose("button_off_stop", Message));
			WaitForLog("shutdown -a: shutdown due at");
			Assert.False(File.Exists(Path.Combine(logDir, "off-shutdown.state")));
		}

		[Fact]
		public void ShutdownWithoutWindowsShowsTheErrorBox()
		{
			// Drops the stubs from PATH, so the command the form runs is not the stub and the form
			// shows its error box instead.
			Environment.SetEnvironmentVariable("PATH", path);
			string box = Assert.Single(ClickAndClose("button_off", Message));
			Assert.Equal("오류: 윈도우 기본설정 설치시에만 동작합니다.", box);
		}

		[Theory]
		[InlineData("label_church", "http://jalrilor.or.kr")]
		[InlineData("label_bible", "http://www.holybible.or.kr")]
		public void LinkOpensItsAddressInTheBrowser(string control, string address)
		{
			Assert.Empty(ClickAndClose(control, Message));
			// The trailing newline makes the address match only up to the end of the logged line.
			WaitForLog("iexplore " + address + "\n");
		}
	}
}
