using System;
using System.Diagnostics.CodeAnalysis;

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// Indicates that marked element should be localized or not.
	/// </summary>
	/// <example><code>
	/// [LocalizationRequiredAttribute(true)]
	/// public class Foo
	/// {
	///   private string str = "my string"; // Warning: Localizable string
	/// }
	/// </code></example>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		/// <summary>
		/// Initializes new instance of <see cref="LocalizationRequiredAttribute"/> class.
		/// </summary>
		public LocalizationRequiredAttribute()
			: this(true)
		{
		}

		/// <summary>
		/// Initializes new instance of <see cref="LocalizationRequiredAttribute"/> class.
		/// </summary>
		/// <param name="required"><c>true</c> if a element should be localized; otherwise, <c>false</c>.</param>
		public LocalizationRequiredAttribute(bool required)
		{
			// The parameterless constructor chains here with true, so a bare
			// [LocalizationRequired] means localization is required. The private setter fixes the
			// value once set, and AllowMultiple false allows one setting per element.
			Required = required;
		}

		/// <summary>
		/// Gets a value indicating whether a element should be localized.
		/// <value><c>true</c> if a element should be localized; otherwise, <c>false</c>.</value>
		/// </summary>
		public bool Required { get; private set; }
	}
}
