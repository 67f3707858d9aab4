/*
 * Each test runs application code against the stub runtime and checks the result: the start page,
 * the seeded family data, change notification, and how an uncaught error reaches the page's script
 * as captured console text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using SilverlightApplication1;
using Xunit;

namespace Tests
{
    // Standard output and Deployment.Current belong to the whole process, so these tests share
    // one class and never run in parallel.
    public class AppTests
    {
        // Runs the application as the example does and returns what it wrote.
        private static string Run(App app)
        {
            // Console.Out is restored in the finally block so that if Run throws, later tests do
            // not keep writing into this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                app.Run();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void StartShowsMainPage()
        {
            App app = new App();
            // Run prints the root visual's type after Startup and all queued dispatcher work, so
            // this line shows the page the application finally chose.
            Assert.Contains("RootVisual: SilverlightApplication1.MainPage", Run(app));
            Assert.IsType<MainPage>(app.RootVisual);
        }

        [Fact]
        public void FamiliesHoldTheirMembers()
        {
            Families families = new Families();
            Assert.Equal(new[] { "Simpsons", "Flanders" }, families.Select(f => f.Name));
            Assert.True(families[0].IsExpanded);
            Assert.False(families[1].IsExpanded);
            Assert.Equal(new[] { "Homer", "Marge", "Bart", "Lisa", "Maggie" }, families[0].Members.Select(m => m.Name));
            Assert.Equal(new[] { "Ned", "Maude", "Todd", "Rod" }, families[1].Members.Select(m => m.Name));
        }

        [Fact]
        public void ChangesNotifyOnce()
        {
            Member member = new Member();
            List<string> changed = new List<string>();
            member.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            member.Name = "Homer";
            member.IsExpanded = true;
            // Assigning the same values again must raise nothing. That leaves exactly two names,
            // where four would mean repeats were notified.
            member.Name = "Homer";
            member.IsExpanded = true;
            Assert.Equal(new[] { "Name", "IsExpanded" }, changed);
        }

        [Fact]
        public void UnhandledErrorReachesThePage()
        {
            // The queued action throws inside Run's dispatcher loop. The verbatim expectation
            // shows the message say "no" CRLF now reaching the page as say 'no' followed by a
            // literal backslash-n and then now.
            Deployment.Current.Dispatcher.BeginInvoke(delegate { throw new InvalidOperationException("say \"no\"\r\nnow"); });
            Assert.Contains(@"throw new Error(""Unhandled Error in Silverlight Application say 'no'\nnow", Run(new App()));
        }
    }
}
