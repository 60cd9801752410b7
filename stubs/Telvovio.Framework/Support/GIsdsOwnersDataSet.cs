// Stand-in for Telvovio.Support.DataMessage.GIsdsOwnersDataSet: ISDS data-box owners as a table (columns named as the ISDS items).
using System;
using System.Data;
using System.Reflection;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.Support.DataMessage
{
	public class GIsdsOwnersDataSet : DataSet
	{
		public GIsdsOwnersDataSet()
		{
			Tables.Add(OwnersTable = new OwnersTableDataTable());
		}

		public OwnersTableDataTable OwnersTable { get; private set; }

		public class OwnersTableDataTable : GDataTable<OwnersTableRow>
		{
			/// <summary>Přidá řádek z majitele schránky: stejně pojmenované položky a aktivitu podle stavu schránky.</summary>
			public OwnersTableRow Pridej(tDbOwnerInfo majitel)
			{
				OwnersTableRow radek = NewRow();
				foreach (DataColumn sloupec in Columns)
				{
					PropertyInfo p = majitel.GetType().GetProperty(sloupec.ColumnName);
					object hodnota = p == null ? null : p.GetValue(majitel);
					radek[sloupec] = hodnota == null ? DBNull.Value : hodnota is Enum ? hodnota.ToString() : hodnota;
				}
				radek.aktivita = majitel.dbState == null || majitel.dbState == 1 ? "aktivní" : "neaktivní";
				Rows.Add(radek);
				return radek;
			}
		}

		public class OwnersTableRow : GDataRow
		{
			public OwnersTableRow(DataRowBuilder b) : base(b) { }

			public GString dbID { get { return Get<GString>(); } set { Set(value); } }
			public GString dbType { get { return Get<GString>(); } set { Set(value); } }
			public GString ic { get { return Get<GString>(); } set { Set(value); } }
			public GString pnFirstName { get { return Get<GString>(); } set { Set(value); } }
			public GString pnMiddleName { get { return Get<GString>(); } set { Set(value); } }
			public GString pnLastName { get { return Get<GString>(); } set { Set(value); } }
			public GString pnLastNameAtBirth { get { return Get<GString>(); } set { Set(value); } }
			public GString firmName { get { return Get<GString>(); } set { Set(value); } }
			public GDate biDate { get { return Get<GDate>(); } set { Set(value); } }
			public GString biCity { get { return Get<GString>(); } set { Set(value); } }
			public GString biCounty { get { return Get<GString>(); } set { Set(value); } }
			public GString adCity { get { return Get<GString>(); } set { Set(value); } }
			public GString adDistrict { get { return Get<GString>(); } set { Set(value); } }
			public GString adStreet { get { return Get<GString>(); } set { Set(value); } }
			public GString adNumberInStreet { get { return Get<GString>(); } set { Set(value); } }
			public GString adNumberInMunicipality { get { return Get<GString>(); } set { Set(value); } }
			public GString adZipCode { get { return Get<GString>(); } set { Set(value); } }
			public GString adState { get { return Get<GString>(); } set { Set(value); } }
			/// <summary>"aktivní" nebo "neaktivní" podle stavu schránky</summary>
			public GString aktivita { get { return Get<GString>(); } set { Set(value); } }
		}
	}
}
