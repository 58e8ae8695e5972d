/*
 * Prints each Fruit member with its human-readable name for an optional culture taken from the
 * command line. It then looks up Banana alone through a resource manager built from the program's
 * own assembly.
 */
using System;
using System.Globalization;
using System.Resources;
using Com.CalvaZa.HumanReadable;

namespace Example
{
	enum Fruit
	{
		Apple,
		[HumanReadable("YellowFruit")] Banana,
		Cherry
	}

	class Program
	{
		// Usage: Example [culture], e.g. "Example de".
		static void Main(string[] args)
		{
			// With no argument, null is passed on, which the tests treat as the current UI
			// culture.
			CultureInfo culture = args.Length > 0 ? CultureInfo.GetCultureInfo(args[0]) : null;

			foreach (HumanReadablePair pair in EnumToHumanReadableConverter.Convert(typeof(Fruit), culture))
			{
				Console.WriteLine("{0} = {1}", pair.Value, pair.HumanReadableName);
			}

			ResourceManager resources = new ResourceManager("Example.HumanReadable", typeof(Program).Assembly);
			Console.WriteLine("StringFor(Fruit.Banana): {0}", EnumToHumanReadableConverter.StringFor(Fruit.Banana, resources, culture));
		}
	}
}
