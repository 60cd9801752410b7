namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Kód změny subjektu v historii (GDPR)
	/// </summary>
	public enum EsuZmenaHistorie : short
	{
		/// <summary>Subjekt zobrazen v seznamu</summary>
		EsuGdpr = 400,
		/// <summary>Zobrazen chráněný údaj subjektu</summary>
		GDPR_VyvolaniGdpr = 420
	}
}
