// A plain stand-in for Silverlight's runtime and its browser plug-in, which can't be had here.
// It holds only the members that the application calls, and draws nothing: a page's XAML is
// read as XML and not interpreted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class UIElement
    {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        // One per process, as the plug-in has one per application.
        public static readonly Deployment Current = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Application
    {
        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            // The part after ";component/" names the resource, which the build embeds by file name.
            string path = resourceLocator.OriginalString;
            string name = path.Substring(path.IndexOf(";component/") + ";component/".Length);
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("No resource " + path);
                }
                // Read as XML only, so that a malformed page throws.
                XDocument.Load(stream);
            }
        }

        // Stands in for the InitializeComponent that Silverlight's build writes from App.xaml.
        protected void InitializeComponent()
        {
            LoadComponent(this, new Uri("/" + this.GetType().Assembly.GetName().Name + ";component/" + this.GetType().Name + ".xaml", UriKind.Relative));
        }

        /// <summary>
        /// The plug-in's part: start, run what was queued, show the root visual, then exit.
        /// </summary>
        public void Run()
        {
            this.Raise(delegate { if (this.Startup != null) this.Startup(this, new StartupEventArgs()); });
            Dispatcher dispatcher = Deployment.Current.Dispatcher;
            while (dispatcher.Queue.Count > 0)
            {
                this.Raise(dispatcher.Queue.Dequeue());
            }
            Console.WriteLine("RootVisual: " + this.RootVisual?.GetType());
            this.Raise(delegate { if (this.Exit != null) this.Exit(this, EventArgs.Empty); });
        }

        // An exception that nothing caught goes to UnhandledException, and on up unless marked Handled.
        private void Raise(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(ex);
                if (this.UnhandledException != null)
                {
                    this.UnhandledException(this, args);
                }
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            this.Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        // Stands in for the InitializeComponent that Silverlight's build writes from the page's .xaml.
        protected void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/" + this.GetType().Assembly.GetName().Name + ";component/" + this.GetType().Name + ".xaml", UriKind.Relative));
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // Writes the script as the hosting page would receive it.
        public object Eval(string code)
        {
            Console.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
