/*
 * Looks up a string for a MSG value, from germanCatalog when the static flag de is set and from
 * englishCatalog otherwise, and falls back to strIndex.ToString() if the lookup throws.
 */
using System;

namespace MACE
{
	public class ixleroCatalog
	{
		public static String getString(MSG strIndex)
		{
			if (de)
				try
				{
				return germanCatalog.strings[(int)strIndex];
				}
				catch (Exception e)
				{
					return strIndex.ToString();
				}
			else
				try
				{
					return englishCatalog.strings[(int)strIndex];
				}
				catch (Exception e)
				{
					return strIndex.ToString();
				}

		}
		static ixleroCatalog()
		{
		}

		public static Boolean de;
	}
}
