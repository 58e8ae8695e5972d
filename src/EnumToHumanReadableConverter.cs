/*
 * Turns enum members into display names, either as a list of value–name pairs for a whole enum
 * type or as one string for a single value. Every path ends in CreatePairFor, which reads a
 * member's value through reflection and takes its name from a ResourceManager when one is given.
 * The shorter overloads either build that manager from the calling assembly's
 * "<AssemblyName>.HumanReadable" resources or pass null, which yields plain member names.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Com.CalvaZa.HumanReadable
{
	public abstract class EnumToHumanReadableConverter
	{
		#region Utility methods

		static string FormatEnumValue(Type enumType, object enumValue)
		{
			return String.Format("{0}.{1}", enumType.Name, enumValue.ToString());
		}

		static void ThrowNotEnumException(string parameterName, string message)
		{
			throw new ArgumentOutOfRangeException(parameterName, message);
		}

		/// <summary>
		/// Names are tried in a fixed order: the "EnumType.Member" key, then the key from the
		/// member's HumanReadable attribute, then the "EnumType.Member" text itself; Color.Red with
		/// neither resource present gives "Color.Red".
		/// </summary>
		static HumanReadablePair CreatePairFor(Type enumType, object enumInstance, 
			FieldInfo field, ResourceManager resourceManager, CultureInfo cultureInfo
			)
		{
			HumanReadableAttribute attribute = Attribute.GetCustomAttribute(field, typeof(HumanReadableAttribute)) as HumanReadableAttribute;
			HumanReadablePair pair = new HumanReadablePair();
			// Enum members are static fields, so the value comes from the field and the passed
			// instance does not change it.
			pair.Value = field.GetValue(enumInstance);
			// Without a resource manager the plain member name is used and resources are never queried.
			if (resourceManager == null)
			{
				pair.HumanReadableName = pair.Value.ToString();
			}
			else
			{
				// try to get string in form: EnumType.Value
				pair.HumanReadableName = resourceManager.GetString(FormatEnumValue(enumType, pair.Value), cultureInfo);
				if (pair.HumanReadableName == null && attribute != null)
				{
					pair.HumanReadableName = resourceManager.GetString(attribute.ResourceName, cultureInfo);
				}
				if (pair.HumanReadableName == null)
				{
					pair.HumanReadableName = FormatEnumValue(enumType, pair.Value);
				}
			}
			return pair;
		}
		#endregion

		/// <summary>
		/// Name of the instance field that holds an enum's underlying number; GetFields returns it
		/// too, but it is not a member.
		/// </summary>
		const string skipValue = "value__";

		/// <summary>
		/// Returns pairs of Value-HumanReadableName for enumType.
		/// </summary>
		/// <param name="enumType">Enumeration type</param>
		/// <param name="resourceManager">Resource manager that is used to obtain
		/// human readable names for <paramref name="enumType"/>.</param>
		/// <param name="cultureInfo">Culture info, which should be used to obtain
		/// human readable name. If this parameter is null, the current thread's culture
		/// is used.</param>
		/// <returns>Pairs of Value-HumanReadableName for <paramref name="enumType"/></returns>
		public static ArrayList Convert(Type enumType, ResourceManager resourceManager, CultureInfo cultureInfo)
		{
			if (enumType != null)
			{
				if (!enumType.IsEnum)
				{
					ThrowNotEnumException("enumType", "The type can be enumeration only");
				}

				// This default (zero) instance is only handed to GetValue and need not be a
				// defined member.
				object enumInstance = Activator.CreateInstance(enumType);
				ArrayList pairList = new ArrayList();
				FieldInfo[] fieldArray = enumType.GetFields();

				foreach (FieldInfo field in fieldArray)
				{
					if (skipValue != field.Name)
					{
						pairList.Add(CreatePairFor(enumType, enumInstance, field, resourceManager, cultureInfo));
					}
				}

				return pairList;
			}

			// A null type gives an empty list instead of an exception.
			return new ArrayList();
		}

		public static ArrayList Convert(Type enumType, CultureInfo cultureInfo)
		{
			return Convert(enumType, Assembly.GetCallingAssembly(), cultureInfo);
		}

		static ArrayList Convert(Type enumType, Assembly assembly, CultureInfo cultureInfo)
		{
			// Resources are read from the given assembly under the base name
			// "<AssemblyName>.HumanReadable".
			ResourceManager resourceManager = new ResourceManager(assembly.GetName().Name + ".HumanReadable", assembly);

			return Convert(enumType, resourceManager, cultureInfo);
		}

		public static ArrayList Convert(Type enumType)
		{
			return Convert(enumType, Assembly.GetCallingAssembly(), null);
		}

		public static string StringFor(object enumInstance, ResourceManager resourceManager, CultureInfo cultureInfo)
		{
			if (enumInstance == null)
			{
				throw new ArgumentNullException("enumInstance");
			}

			Type enumType = enumInstance.GetType();
			if (!enumType.IsEnum)
			{
				ThrowNotEnumException("enumInstance", "The parameter can be of enumeration type only");
			}

			// Fields are matched by name, so values that are no single defined member, such as
			// undefined numbers or flag combinations like "A, B", match nothing and get the
			// "EnumType.value" text below, e.g. (Color)5 gives "Color.5".
			string value = enumInstance.ToString();
			FieldInfo[] fieldArray = enumType.GetFields();
			foreach (FieldInfo field in fieldArray)
			{
				if (skipValue == field.Name || value != field.Name)
				{
					continue;
				}
				return CreatePairFor(enumType, enumInstance, field, resourceManager, cultureInfo).HumanReadableName;
			}

			return FormatEnumValue(enumType, enumInstance);
		}

		public static string StringFor(object enumInstance, ResourceManager resourceManager)
		{
			return StringFor(enumInstance, resourceManager, null);
		}

		public static string StringFor(object enumInstance)
		{
			// With no resource manager a defined member comes back as its bare name, e.g. "Red".
			return StringFor(enumInstance, null, null);
		}
	}
}
