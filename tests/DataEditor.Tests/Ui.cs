using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataEditorTests
{
	/// <summary>
	/// Drives the program as the designer's events do: handlers by name, and modal dialogs answered
	/// from a UI timer once they are shown.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static object Call(object target, string name, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static void Click(object target, string handler) => Call(target, handler, target, EventArgs.Empty);

		/// <summary>
		/// A field of the target's class or of a class it derives from.
		/// </summary>
		public static T Get<T>(object target, string field)
		{
			Type type = target.GetType();
			while (type.GetField(field, All) == null)
				type = type.BaseType;
			return (T)type.GetField(field, All).GetValue(target);
		}

		/// <summary>
		/// Once a visible form that matches is open, runs answer on it, once.
		/// </summary>
		public static Timer Answer(Func<Form, bool> match, Action<Form> answer)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && match(f));
				if (form == null)
					return;
				timer.Stop();
				timer.Dispose();
				answer(form);
			};
			timer.Start();
			return timer;
		}

		public static void Answer<T>(Action<T> answer) where T : Form => Answer(f => f is T, f => answer((T)f));

		/// <summary>
		/// Closes the next message box and hands over its text.
		/// </summary>
		public static Timer AnswerMessage(Action<string> seen = null) => Answer(f => f.GetType().Name.Contains("MessageBox"), f =>
		{
			seen?.Invoke((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
			f.Close();
		});

		/// <summary>
		/// Types a path into the next file dialog and accepts it. Mono's dialog at times drops an
		/// answer given while it is still starting, so the answer is given again until it closes.
		/// </summary>
		public static void AnswerFile(string path)
		{
			Form dialog = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				dialog = dialog ?? Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && Controls(f).OfType<ComboBox>().Any() && f.AcceptButton != null);
				if (dialog == null)
					return;
				if (!dialog.Visible)
				{
					timer.Dispose();
					return;
				}
				Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
				dialog.AcceptButton.PerformClick();
			};
			timer.Start();
		}

		public static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in Controls(c))
					yield return d;
			}
		}
	}
}
