using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using Host = Autodesk.AutoCAD.ApplicationServices;

/// <summary>
/// Does the CAD host's part on the host stand-in: loads the add-in (first argument, 001's by default), calls its
/// Initialize, opens the location tree palette and runs a command by name (second argument).
/// </summary>
internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        var addIn = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args.Length > 0 ? args[0] : "Fentavex.TypicalManager.AddIn.AutoCAD.dll"));
        var entryPoints = addIn.GetTypes().Where(t => typeof(IExtensionApplication).IsAssignableFrom(t) && !t.IsAbstract).ToList();
        Console.WriteLine($"{addIn.GetName().Name}: {(entryPoints.Count == 0 ? "no entry point" : string.Join(", ", entryPoints.Select(t => t.FullName)))}");
        if (entryPoints.Count == 0)
            return 1;
        Host.Core.Application.DocumentManager.Add(string.Empty);
        entryPoints.ForEach(t => ((IExtensionApplication)Activator.CreateInstance(t)).Initialize());
        var document = ((AutoCAD.AcadApplication)Host.Application.AcadApplication).ActiveDocument;
        foreach (var command in new[] { "TM_LOADLOCATIONTREE", args.Length > 1 ? args[1] : "TM_REGISTER_AUTOLOAD" })
        {
            Console.WriteLine($"{Environment.NewLine}Command: {command}");
            document.SendCommand(command + " ");
        }
        foreach (System.Windows.Forms.Form window in System.Windows.Forms.Application.OpenForms)
            Console.WriteLine($"Open window: {window.Text} ({string.Join(", ", window.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.GetType().Name))})");
        Console.WriteLine();
        return 0;
    }
}
