namespace Telvovio.Esu.Interface
{
	/// <summary>Majitel datové schránky nalezený v ISDS: údaje pod jmény položek ISDS (ic, biDate, dbType, …)</summary>
	public class GISDSSubjektDto : GPolozkyDto { }
}
