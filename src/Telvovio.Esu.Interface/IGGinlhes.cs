using Telvovio.General.ApplicationClient;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Log účelu hledání v ESU (GINLHES)
	/// </summary>
	public interface IGGinlhes
	{
		void Zapis(string dotaz1, string dotaz2, string dotaz3, int duvodHes, string duvodTxt, string ixp, string aktZnacka, string duvodUziv);
		GGinlhesDataSet.SeznamDataTable Seznam(GFilter<FilterGinlhes>[] filters);
	}
}
