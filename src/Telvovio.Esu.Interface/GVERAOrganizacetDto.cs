namespace Telvovio.Esu.Interface
{
	/// <summary>Organizace nebo obyvatel nalezený ve VERA: údaje pod jmény položek VERA</summary>
	public class GVERAOrganizacetDto : GPolozkyDto { }
}
