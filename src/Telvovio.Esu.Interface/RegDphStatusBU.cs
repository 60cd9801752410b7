namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Stav bankovního účtu plátce v registru plátců DPH
	/// </summary>
	public enum RegDphStatusBU
	{
		Zverejnen,
		Nezverejnen,
		NespolehlivyPlatce,
		NeniVRegistru
	}
}
