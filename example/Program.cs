// Does the browser plug-in's part and no more: creates the application and runs it on the
// stand-in in stubs/Silverlight.cs.
namespace Example
{
    class Program
    {
        static void Main()
        {
            new SilverlightApplication1.App().Run();
        }
    }
}
