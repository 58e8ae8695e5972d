/*
 * Checks EnumToHumanReadableConverter against the Shade enum and a test resource set. The expected
 * names come from the resource key first, then the attribute text, then the Type.Member form.
 * Names flattens the result pairs into one string that can be compared, and InUICulture runs a
 * call under a temporary UI culture so the overloads that take a null culture can be tested.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Resources;
using Xunit;

namespace Com.CalvaZa.HumanReadable.Tests
{
	/// <summary>
	/// Dusk and Dawn share attribute text yet are expected to get different names, and Noon is
	/// expected to fall back to Shade.Noon.
	/// </summary>
	public enum Shade
	{
		[HumanReadable("Twilight")] Dusk,
		[HumanReadable("Twilight")] Dawn,
		Azure,
		Ivory,
		[HumanReadable("Missing")] Noon
	}

	public class ConverterTests
	{
		/// <summary>
		/// The base name points at resources embedded in the test assembly, and its de satellite
		/// supplies the German entries.
		/// </summary>
		static readonly ResourceManager resources = new ResourceManager("HumanReadable.Tests.HumanReadable", typeof(ConverterTests).Assembly);

		/// <summary>
		/// Entries follow member declaration order; only Dusk differs from the invariant result, so
		/// the rest show the neutral fallback.
		/// </summary>
		const string German = "Dusk=Abendlicht|Dawn=Early light|Azure=Sky blue|Ivory=Shade.Ivory|Noon=Shade.Noon";

		static string Names(ArrayList pairs)
		{
			string[] names = new string[pairs.Count];
			for (int i = 0; i < pairs.Count; i++)
			{
				HumanReadablePair pair = (HumanReadablePair)pairs[i];
				names[i] = pair.Value + "=" + pair.HumanReadableName;
			}
			return String.Join("|", names);
		}

		static T InUICulture<T>(string name, Func<T> call)
		{
			CultureInfo saved = CultureInfo.CurrentUICulture;
			CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(name);
			try
			{
				return call();
			}
			finally
			{
				// Restoring the culture in finally keeps a failing call from leaking it into other
				// tests.
				CultureInfo.CurrentUICulture = saved;
			}
		}

		[Fact]
		public void ConvertLooksUpKeyThenAttributeThenFormatsMember()
		{
			Assert.Equal("Dusk=Evening light|Dawn=Early light|Azure=Sky blue|Ivory=Shade.Ivory|Noon=Shade.Noon",
				Names(EnumToHumanReadableConverter.Convert(typeof(Shade), resources, CultureInfo.InvariantCulture)));
		}

		[Fact]
		public void ConvertTakesSatelliteOfCultureAndFallsBackToNeutral()
		{
			Assert.Equal(German, Names(EnumToHumanReadableConverter.Convert(typeof(Shade), resources, CultureInfo.GetCultureInfo("de"))));
			Assert.Equal(German, InUICulture("de", () => Names(EnumToHumanReadableConverter.Convert(typeof(Shade), resources, null))));
		}

		[Fact]
		public void ConvertWithoutResourcesOrTypeOrEnum()
		{
			Assert.Equal("Dusk=Dusk|Dawn=Dawn|Azure=Azure|Ivory=Ivory|Noon=Noon",
				Names(EnumToHumanReadableConverter.Convert(typeof(Shade), null, null)));
			Assert.Empty(EnumToHumanReadableConverter.Convert(null, resources, null));
			Assert.Throws<ArgumentOutOfRangeException>(() => EnumToHumanReadableConverter.Convert(typeof(int), resources, null));
		}

		[Fact]
		public void ConvertReadsCallersOwnResources()
		{
			Assert.Equal(German, Names(EnumToHumanReadableConverter.Convert(typeof(Shade), CultureInfo.GetCultureInfo("de"))));
			Assert.Equal(German, InUICulture("de", () => Names(EnumToHumanReadableConverter.Convert(typeof(Shade)))));
		}

		[Fact]
		public void StringForNamesOneValue()
		{
			Assert.Equal("Abendlicht", EnumToHumanReadableConverter.StringFor(Shade.Dusk, resources, CultureInfo.GetCultureInfo("de")));
			Assert.Equal("Sky blue", InUICulture("de", () => EnumToHumanReadableConverter.StringFor(Shade.Azure, resources)));
			Assert.Equal("Dusk", EnumToHumanReadableConverter.StringFor(Shade.Dusk));
			// The undefined value 7 has no member name, so the expected form uses the number.
			Assert.Equal("Shade.7", EnumToHumanReadableConverter.StringFor((Shade)7, resources));
		}

		[Fact]
		public void StringForRejectsNullAndNonEnum()
		{
			Assert.Throws<ArgumentNullException>(() => EnumToHumanReadableConverter.StringFor(null));
			Assert.Throws<ArgumentOutOfRangeException>(() => EnumToHumanReadableConverter.StringFor(5));
		}
	}
}
