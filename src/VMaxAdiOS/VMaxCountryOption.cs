/*
 * Whether a country list excludes or allows; values start at 1.
 */
namespace VMaxAdiOS
{
	public enum VMaxCountryOption
	{
		Exclude = 1,
		Allow = 2
	}
}
