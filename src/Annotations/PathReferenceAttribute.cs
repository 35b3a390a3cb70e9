using System;

namespace TVGameLauncherGUI.Annotations
{
    /// <summary>
    /// Indicates that a parameter is a path to a file or a folder within a web project. Not sealed:
    /// the ASP.NET MVC view attributes derive from it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
    }
}
