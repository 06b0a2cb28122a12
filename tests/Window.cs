using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaTor;

// What the window tests share: TelsaTor's window built on an STA thread as Program.Main builds it, begun behind its
// licence check (the form is made but not shown: its Load runs the check) and connected as the Connection menu
// connects it; a timer on the window's thread that plays the user in the modal dialogs; members reached by name.
static class Window
{
    public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    public const string Servers = @"SOFTWARE\obnolix\PDCGateway\Monitor\SERVERS\";

    // A server entry as the Connections dialog writes it (it reads all five values of every entry); returns its name,
    // in lower case as Mono's registry keeps key names. HKCU is the user's (~/.mono/registry): Forget it when done.
    public static string Server(string cstring, string autostart = "0", string folder = null)
    {
        string name = Engine.Unique("tests").ToLower();
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Servers + name))
        {
            key.SetValue("CSTRING", cstring);
            key.SetValue("FOLDER", folder ?? Engine.RunDir);
            key.SetValue("STATUSCHECK", "0");
            key.SetValue("CLIENT", "100");
            key.SetValue("AUTOSTART", autostart);
        }
        return name;
    }

    public static void Forget(string name)
    {
        Registry.CurrentUser.DeleteSubKeyTree(Servers + name, false);
    }

    // The window connected to the gateway database, as picking a server from the Connection menu connects it (the
    // window keeps what it read of the entry, which is gone again).
    public static Form1 Connected(string folder = null)
    {
        string name = Server(Engine.CString, "0", folder);
        Form1 form = new Form1();
        try
        {
            Call(form, "connectServer", name);
        }
        finally
        {
            Forget(name);
        }
        return form;
    }

    // Runs act on a connected window (Connected), on an STA thread as Ui runs it.
    public static List<string> OnWindow(Action<Form1> act, Action<Form> dialog = null, Func<string, DialogResult> answer = null, string folder = null)
    {
        return Ui(() =>
        {
            using (Form1 form = Connected(folder))
            {
                act(form);
            }
        }, dialog, answer);
    }

    // Runs act on an STA thread with a timer there playing the user: each message box is answered (Answer); each
    // other modal dialog is handed to dialog once from its own message loop (the timer goes on answering what that
    // opens), then closed if left open (Handle). The forms act leaves open are closed. Returns the message boxes'
    // texts; throws what the thread threw.
    public static List<string> Ui(Action act, Action<Form> dialog = null, Func<string, DialogResult> answer = null)
    {
        var shown = new List<string>();
        var handled = new HashSet<Form>();
        var seen = new HashSet<Form>();
        Exception error = null;
        var sta = new Thread(() =>
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            try
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                        {
                            bool box = f.GetType().Name == "MessageBoxForm";
                            // Another dialog is handed on a tick after the one that first saw it: it has set itself up.
                            if ((box || !seen.Add(f)) && handled.Add(f))
                            {
                                if (box)
                                {
                                    Answer(f, answer, shown);
                                }
                                else
                                {
                                    f.BeginInvoke((Action)(() => error = error ?? Handle(f, dialog)));
                                }
                            }
                        }
                    };
                    timer.Start();
                    act();
                }
            }
            catch (Exception e)
            {
                error = error ?? e;
            }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray())
                {
                    f.Close();
                }
            }
        });
        sta.SetApartmentState(ApartmentState.STA);
        sta.Start();
        sta.Join();
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
        return shown;
    }

    // A message box answered what answer says for its text where it asks Yes or No (default Yes), else OK; its text
    // kept.
    static void Answer(Form box, Func<string, DialogResult> answer, List<string> shown)
    {
        string text = Get<string>(box, "msgbox_text");
        shown.Add(text);
        DialogResult result = answer?.Invoke(text) ?? DialogResult.Yes;
        MessageBoxButtons buttons = Get<MessageBoxButtons>(box, "msgbox_buttons");
        box.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? result : DialogResult.OK;
    }

    // Hands a dialog to what handles it, then closes it if left open; returns what that threw.
    static Exception Handle(Form f, Action<Form> dialog)
    {
        Exception thrown = null;
        try
        {
            dialog?.Invoke(f);
        }
        catch (Exception e)
        {
            thrown = e;
        }
        if (f.Visible && f.DialogResult == DialogResult.None)
        {
            f.Close();
        }
        return thrown;
    }

    public static T Get<T>(object o, string field)
    {
        return (T)o.GetType().GetField(field, Any).GetValue(o);
    }

    public static void Set(object o, string field, object value)
    {
        o.GetType().GetField(field, Any).SetValue(o, value);
    }

    // Calls a method of the object (its class's or a base class's); a handler (object, EventArgs) called with no
    // arguments gets (null, EventArgs.Empty). What the method throws is thrown as it is.
    public static object Call(object o, string method, params object[] args)
    {
        MethodInfo m = null;
        for (Type t = o.GetType(); m == null; t = t.BaseType)
        {
            m = t.GetMethod(method, Any);
        }
        try
        {
            return m.Invoke(o, m.GetParameters().Length == 2 && args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            return null;
        }
    }
}
