using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin;

public static class App
{
    /// <summary>The open forms that a change of language is applied to.</summary>
    public static List<Form> TranslateForms { get; } = new List<Form>();

    public static void Debug(string message, string source)
    {
        Console.Error.WriteLine(source + ": " + message);
    }
}
