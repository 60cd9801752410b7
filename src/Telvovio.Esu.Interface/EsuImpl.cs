namespace Telvovio.Esu.Impl
{
	/// <summary>Jmenný prostor implementace serveru ESU; klient (GDetGinsesu.OvereniDs.cs) ho jen importuje.</summary>
	internal static class GJmennyProstor { }
}
