using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program from Program.Main on its own thread, in a temporary current folder,
// and drives its forms from the test's thread.
public sealed class App : IDisposable
{
  private readonly Thread thread;
  private Control marshal;
  public readonly string Folder;

  public App(string folder)
  {
    Folder = folder;
    Environment.CurrentDirectory = folder;
    var ready = new ManualResetEventSlim();
    thread = new Thread(() =>
    {
      marshal = new Control();
      marshal.CreateControl();
      IntPtr handle = marshal.Handle;
      ready.Set();
      Program.Main();
    });
    thread.SetApartmentState(ApartmentState.STA);
    thread.IsBackground = true;
    thread.Start();
    ready.Wait();
  }

  public static string NewFolder()
  {
    string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(Path.Combine(folder, "MyKeys"));
    return folder;
  }

  public T Ui<T>(Func<T> action)
  {
    return (T)marshal.Invoke(action);
  }

  public void Ui(Action action)
  {
    marshal.Invoke(action);
  }

  // Starts an action that may open a modal dialog, without waiting for it.
  public void Post(Action action)
  {
    marshal.BeginInvoke(action);
  }

  public T WaitFor<T>(Func<T> find) where T : class
  {
    for (int i = 0; i < 400; i++)
    {
      T found = Ui(find);
      if (found != null)
        return found;
      Thread.Sleep(50);
    }
    throw new TimeoutException();
  }

  public Form WaitForm(string typeName)
  {
    return WaitFor(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible));
  }

  public T WaitForm<T>() where T : Form
  {
    return (T)WaitForm(typeof(T).Name);
  }

  // Reads the open message box's text and answers it with the given button.
  public string Answer(DialogResult answer = DialogResult.OK)
  {
    Form box = WaitForm("MessageBoxForm");
    return Ui(() =>
    {
      string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
      box.DialogResult = answer;
      return text;
    });
  }

  public static ToolStripMenuItem Item(Form form, string field)
  {
    return (ToolStripMenuItem)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
  }

  public void Click(Form form, string field)
  {
    Post(() => Item(form, field).PerformClick());
  }

  public static T Control<T>(Form form, string name) where T : Control
  {
    return (T)form.Controls.Find(name, true).First();
  }

  public bool Ended(int milliseconds = 10000)
  {
    return thread.Join(milliseconds);
  }

  public void Dispose()
  {
    if (thread.IsAlive)
      Post(Application.Exit);
    thread.Join(5000);
  }
}
