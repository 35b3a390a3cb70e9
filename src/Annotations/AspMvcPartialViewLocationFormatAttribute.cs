using System;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable CheckNamespace

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a module.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mvc")]
	public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
	{
		/// <summary>
		/// Format is kept only in metadata for inspections. The constructor assigns nothing, so
		/// both analysis warnings are suppressed on purpose.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "format")]
		public AspMvcPartialViewLocationFormatAttribute(string format)
		{
		}
	}
}
