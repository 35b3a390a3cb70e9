using System;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable CheckNamespace

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling Areas inspections.
	/// Use this for MVC areas, currently defined by custom routes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mvc")]
	public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
	{
		/// <summary>
		/// Repeatable on the assembly, one instance per format. The argument is kept only in
		/// metadata, so no accessor exists for it.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "format")]
		public AspMvcAreaViewLocationFormatAttribute(string format)
		{
		}
	}
}
