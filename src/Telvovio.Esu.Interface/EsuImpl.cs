namespace Telvovio.Esu.Impl
{
	/// <summary>Jmenný prostor implementace serveru ESU; klient (nhibernateold/…/GDetGinsesu.cs) ho jen importuje.</summary>
	internal static class GJmennyProstor { }
}
