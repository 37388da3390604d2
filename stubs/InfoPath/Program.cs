// Stand-in for InfoPath opening a form: InfoPath.exe <form code assembly> <form XML file>. It creates the
// form code's entry point class, starts it as the host does, raises Loading, writes the form's XML as it
// then stands and shuts the form code down.
using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using Microsoft.VisualStudio.Tools.Applications.Contract;

namespace Microsoft.Office.InfoPath
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: InfoPath.exe <form code assembly> <form XML file>");
                return 1;
            }
            Type entryPoint = Assembly.LoadFrom(args[0]).GetTypes().First(type => type.IsDefined(typeof(EntryPointAttribute), false));
            FormArguments host = new FormArguments();
            host.Form = new XmlDocument();
            host.Form.Load(args[1]);

            XmlFormHostItem formCode = (XmlFormHostItem)Activator.CreateInstance(entryPoint, host);
            formCode.Start();
            formCode.Load();
            host.Form.Save(Console.Out);
            Console.WriteLine();
            formCode.Shut();
            return 0;
        }
    }
}
