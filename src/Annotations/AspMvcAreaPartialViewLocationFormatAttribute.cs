using System;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable CheckNamespace

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// ASP.NET MVC attribute. Allows disabling Areas inspections.
	/// Use this for MVC areas, currently defined by custom routes.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Assembly, AllowMultiple = true)]
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mvc")]
	public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
	{
		/// <summary>
		/// Format is read from metadata by inspections, not at runtime. That is why no member
		/// stores it and the two analysis warnings are suppressed.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "format")]
		public AspMvcAreaPartialViewLocationFormatAttribute(string format)
		{
		}
	}
}
