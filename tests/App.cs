using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program from Program.Main in a temporary current folder and drives its forms from the
// test's thread. Every run shares one UI thread, and a Timer there takes the test's work: it keeps
// ticking inside the program's modal dialogs.
public sealed class App : IDisposable
{
  private static readonly BlockingCollection<Action> Runs = new BlockingCollection<Action>();
  private static readonly ConcurrentQueue<Action> Work = new ConcurrentQueue<Action>();
  private static Thread thread;
  private static int runCount;
  private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
  private readonly int run;

  // Started on the first run, outside a static constructor: the thread sets App's static fields.
  private static void StartThread()
  {
    var ready = new ManualResetEventSlim();
    thread = new Thread(() =>
    {
      var pump = new System.Windows.Forms.Timer { Interval = 20 };
      pump.Tick += (sender, e) =>
      {
        Action work;
        while (Work.TryDequeue(out work))
          work();
      };
      pump.Start();
      ready.Set();
      foreach (Action action in Runs.GetConsumingEnumerable())
        action();
    });
    thread.SetApartmentState(ApartmentState.STA);
    thread.IsBackground = true;
    thread.Start();
    ready.Wait();
  }

  public App(string folder)
  {
    Environment.CurrentDirectory = folder;
    if (thread == null)
      StartThread();
    run = Interlocked.Increment(ref runCount);
    Runs.Add(() =>
    {
      try
      {
        Program.Main();
      }
      finally
      {
        ended.Set();
      }
    });
  }

  public static string NewFolder()
  {
    string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(Path.Combine(folder, "MyKeys"));
    return folder;
  }

  public T Ui<T>(Func<T> action)
  {
    var done = new ManualResetEventSlim();
    T result = default(T);
    ExceptionDispatchInfo error = null;
    Work.Enqueue(() =>
    {
      try
      {
        result = action();
      }
      catch (Exception e)
      {
        error = ExceptionDispatchInfo.Capture(e);
      }
      done.Set();
    });
    // Once the program has ended, work that no message loop will take answers its default.
    if (WaitHandle.WaitAny(new[] { done.WaitHandle, ended.WaitHandle }, 20000) == WaitHandle.WaitTimeout)
      throw new TimeoutException();
    if (!done.IsSet)
      return default(T);
    error?.Throw();
    return result;
  }

  public void Ui(Action action)
  {
    Ui(() => { action(); return true; });
  }

  // Starts an action that may open a modal dialog, on a timer of its own, without waiting for it;
  // it does nothing once this run of the program has ended.
  public void Post(Action action)
  {
    Work.Enqueue(() =>
    {
      var once = new System.Windows.Forms.Timer { Interval = 1 };
      once.Tick += (sender, e) =>
      {
        once.Stop();
        once.Dispose();
        if (run == runCount && !ended.IsSet)
          action();
      };
      once.Start();
    });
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

  // Reads the open message box's text, answers it and waits until it has closed.
  public string Answer(DialogResult answer = DialogResult.OK)
  {
    Form box = WaitForm("MessageBoxForm");
    string text = Ui(() =>
    {
      string message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
      box.DialogResult = answer;
      return message;
    });
    for (int i = 0; i < 400 && Ui(() => box.Visible); i++)
      Thread.Sleep(50);
    return text;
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

  public bool Ended()
  {
    return ended.Wait(10000);
  }

  public void Dispose()
  {
    // Closes the dialogs left open, then exits, until the program ends.
    for (int i = 0; i < 20 && !ended.IsSet; i++)
    {
      Post(() =>
      {
        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
        if (top != null && top.Modal)
          top.Close();
        else
          Application.Exit();
      });
      ended.Wait(500);
    }
  }
}
