// Stand-in for the vendor framework (Telvovio.General.ApplicationInterface): the ISZR agendas of the installation.
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;

namespace Telvovio.General.ApplicationInterface
{
	public class GIszrDataset : DataSet
	{
		public class IszrAgendyDataTable : GDataTable<IszrAgendyRow> { }

		public class IszrAgendyRow : GDataRow
		{
			public IszrAgendyRow(DataRowBuilder builder) : base(builder) { }

			public GString agenda { get { return Get<GString>(); } set { Set(value); } }
			public GInt16 s_prist_rob { get { return Get<GInt16>(); } set { Set(value); } }
		}
	}
}
