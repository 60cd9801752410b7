namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Pojmenovaný důvod hledání v ESU
	/// </summary>
	public enum DuvodHledaniEsu
	{
		Default,
		SoudniTrestniIn,
		UrceniIdentity,
		UrceniIdentityVBeneficial,
		ZpomaleniTypovaniPolicii
	}
}
