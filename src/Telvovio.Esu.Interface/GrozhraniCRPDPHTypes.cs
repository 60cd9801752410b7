/*
 * Shapes of VAT register replies: payer information with its reliability status and its published
 * accounts.
 */
using System;

namespace Telvovio.Esu.Interface
{
	/// <summary>
	/// Typy rozhraní registru plátců DPH MFČR (rozhraniCRPDPH)
	/// </summary>
	public class GrozhraniCRPDPHTypes
	{
		public enum NespolehlivyPlatceType
		{
			ANO,
			NE,
			NENALEZEN
		}

		public class StatusType
		{
			public int statusCode { get; set; }
		}

		public class UcetType
		{
			public string predcisli { get; set; }
			public string cislo { get; set; }
			public string kodBanky { get; set; }
			/// <summary>
			/// The start date is non-nullable, so an unset one reads as DateTime.MinValue, whereas
			/// a missing end date is null.
			/// </summary>
			public DateTime datumZverejneni { get; set; }
			public DateTime? datumZverejneniUkonceni { get; set; }
		}

		public class InformaceOPlatciType
		{
			public string dic { get; set; }
			public NespolehlivyPlatceType nespolehlivyPlatce { get; set; }
			public DateTime? datumZverejneniNespolehlivosti { get; set; }
			public string cisloFu { get; set; }
			/// <summary>
			/// Left null until assigned.
			/// </summary>
			public UcetType[] zverejneneUcty { get; set; }
		}
	}
}
