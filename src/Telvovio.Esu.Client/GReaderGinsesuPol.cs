namespace Telvovio.Esu.Client

{
    using Telvovio.General;
    using Telvovio.General.ApplicationClient;
    using Telvovio.General.ApplicationInterface;
    using Telvovio.General.GeneratedBy;
    using Telvovio.Esu.Interface;
    using static Telvovio.General.ApplicationClient.GDataReader;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using Telvovio.Support.DataMessage;
    using System.Linq;
    using Telvovio.ControlsLogic.Interface;
    using Telvovio.ControlsLogic.Client;
    using Telvovio.Tools.eSAT;

    [DataSource(typeof(IGGinsesuPol), typeof(GGinsesuPolDto), typeof(FilterGinsesuPol))]
    [Field("ixs_esu", IsKey = true)]
    [Field("lic", IsKey = true)]
    [Field("aktivita")]
    [Field("nazev")]
    [Field("ico")]
    [Field("num_zast")]
    [Field("esu_txt")]
    [Field("id_ds")]
    [Field("por_zast", IsKey = true)]
    [Field("zast_txt")]
    [Field("aktivita_zast")]
    [Field("typ_esu")]
    [Field("insolvence")]
    [Field("ur_pri")]
    [Field("anonymizovano")]
    [Field("iszr")]
    [Field("iszrTxt")]
    [Field("rc")]
    [Field("dic")]
    [Field("stat")]
    [Field("dat_nar")]
    [Field("stat_txt")]
    [Field("obec")]
    [Field("psc")]
    [Field("ulice")]
    [Field("tel")]
    [Field("zkratka")]
    [Field("mail")]
    [Field("cpop")]
    [Field("priz_dph")]
    [Field("ixs_prev")]
    [Field("oc")]
    [Field("jmeno")]
    [Field("prijmeni")]
    [Field("tit_pred")]
    [Field("tit_za")]
    [FastFilter("fastFilter")]
    [Filter("ixs_esu")]
    [Filter("lic")]
    [Filter("aktivita", DefaultValue = 100)]
    [Filter("nazev")]
    [Filter("ico")]
    [Filter("num_zast")]
    [Filter("esu_txt")]
    [Filter("id_ds")]
    [Filter("por_zast")]
    [Filter("zast_txt")]
    [Filter("aktivita_zast")]
    [Filter("typ_esu")]
    [Filter("ixp")]
    [Filter("ur_pri")]
    [GeneratedCode("GALClientGenerator482", "524.30.0.0")]
	public class GReaderGinsesuPol  : GDataReader, GALClientGenerator482
	{
	        private static readonly IGLogger Log = GLogManager.CurrentClassLogger();
        private IGGinsesuPol m_Reader;

        [JsonProperty]
        public GString Ixp { get; set; }

        public bool SetValidData(GString ixs_esu, GString lic, GInt16 por_zast)
        {
            Log.Debug($"GReaderGinsesuPol - SetValidData : ixs_esu: {ixs_esu}, lic : {lic}, por_zast : {por_zast}, Ixp:{Ixp}");

            if (ixs_esu == null || ixs_esu.IsNull)
            {
                Clear();
                return false;
            }

            if (DataValid && ixs_esu.Equals(Data.ixs_esu) &&
                lic.Equals(Data.lic) && por_zast.Equals(Data.por_zast))
            {
                return true;
            }

            IList<GGinsesuPolDto> dtos;

            if (lic != null && !lic.IsNullOrEmpty && por_zast != null && !por_zast.IsNull)
            {
                dtos = ReadDbDataFiltered(true,
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.verifikace, new GString("true")),
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.ixsEsu, ixs_esu),
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.lic, lic),
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.porZast, por_zast));
            }
            else if (lic != null && !lic.IsNullOrEmpty)
            {
                dtos = ReadDbDataFiltered(true,
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.verifikace, new GString("true")),
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.ixsEsu, ixs_esu),
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.lic, lic));
            }
            else
            {
                dtos = ReadDbDataFiltered(true,
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.verifikace, new GString("true")),
                    new GFilter<FilterGinsesuPol>(FilterGinsesuPol.ixsEsu, ixs_esu));
            }

            if (dtos != null && dtos.Count > 0)
            {
                Log.Debug($"GReaderGinsesuPol - SetValidData : dtos.Count: {dtos.Count}");
            }
            else
            {
                Log.Debug($"GReaderGinsesuPol - SetValidData : dtos = null / count 0");
            }

            return SetValidData(dtos);
        }

        protected virtual IList<GGinsesuPolDto> ReadDbDataFiltered(bool verifikace = false, params GFilter<FilterGinsesuPol>[] filters)
        {
            try
            {
                Log.Debug($"GReaderGinsesuPol - ReadDbDataFiltered, verifikace:{verifikace}");
                OnDbReadStart();
                IList<GGinsesuPolDto> List = Reader.GetData(filters.Shrink());
                if (List != null && List.Count > 0)
                {
                    Log.Debug($"GReaderGinsesuPol - ReadDbDataFiltered : List.Count: {List.Count}");
                }
                else
                {
                    Log.Debug($"GReaderGinsesuPol - ReadDbDataFiltered : List = null / count 0");
                }

                if (verifikace == true)
                {
                    //anonymizace z důvodu GDPR
                    ZkontrolujPripadneAnonymizuj(List);

                    JeVInsolvenci(List);

                    VyhodnotIszr(List);
                }

                if (ZkontrolujPocet(List))
                {
                    ZalogujEsu(List, Ixp);
                }
                else
                {
                    return GetPrekrocenLimitList();
                }

                return List;
            }
            finally
            {
                OnDbReadEnd();
            }
        }

        protected virtual IList<GGinsesuPolDto> ReadDbDataFiltered(params GFilter<FilterGinsesuPol>[] filters)
        {
            try
            {
                OnDbReadStart();
                Log.Debug($"GReaderGinsesuPol - ReadDbDataFiltered-2");
                IList<GGinsesuPolDto> List = Reader.GetData(filters.Shrink());
                if (List != null && List.Count > 0)
                {
                    Log.Debug($"GReaderGinsesuPol - ReadDbDataFiltered-2 : List.Count: {List.Count}");
                }
                else
                {
                    Log.Debug($"GReaderGinsesuPol - ReadDbDataFiltered-2 : List = null / count 0");
                }

                if (ZkontrolujPocet(List))
                {
                    ZalogujEsu(List, Ixp);
                }
                else
                {
                    return GetPrekrocenLimitList();
                }

                return List;
            }
            finally
            {
                OnDbReadEnd();
            }
        }

        private void ZalogujEsu(IList<GGinsesuPolDto> seznam, GString ixp)
        {
            Log.Debug($"GReaderGinsesuPol - ZalogujEsu");
            if (seznam.Count > 0 && Configuration.GetDatabaseParameter("gin_esu_lsezn", 0) != 0)
            {
                Log.Debug($"GReaderGinsesuPol - ZalogujEsu- call");
                Reader.ZalogujEsu(new GServiceActionRequest<GGinsesuPolZalogujGDPRDto>
                {
                    Data = new GGinsesuPolZalogujGDPRDto
                    {
                        seznam = seznam,
                        ixp = ixp
                    }
                });
            }
        }

        private bool ZkontrolujPocet(IList<GGinsesuPolDto> seznam)
        {
            GInt32 limit = Configuration.GetDatabaseParameter("gin_esu_vybpof", 100);
            GInt32 pocet = 0;

            Log.Debug($"GReaderGinsesuPol - ZkontrolujPocet");
            foreach (GGinsesuPolDto dto in seznam)
            {
                Log.Debug($"GReaderGinsesuPol - ZkontrolujPocet-  ixs_esu: {dto.ixs_esu}, lic: {dto.lic}, por_zast: {dto.por_zast}, esu_txt: {dto.esu_txt}");
                if (JeTypEsuProLogovaniGdpr(dto.typ_esu)) pocet += 1;
                if (pocet >= limit) return false;
            }

            return true;
        }

        public bool JeTypEsuProLogovaniGdpr(GInt16 typEsu)
        {
            var typy = "," + Configuration.GetDatabaseParameter("gin_esu_ltyp", "20,30") + ",";
            if (typEsu.IsNull) return true;
            var typ = "," + typEsu.ToString() + ",";
            if (typy.IndexOf(typ) != -1) return true;
            return false;
        }

        private void JeVInsolvenci(IList<GGinsesuPolDto> List)
        {
            foreach (GGinsesuPolDto dto in List)
            {
                if (dto.anonymizovano == false)
                {
                    GString ico = dto.ico,
                            rc = dto.rc,
                            nazev = dto.nazev,
                            obec = dto.obec,
                            ulice = dto.ulice,
                            cpop = dto.cpop;
                    GDate dat_nar = dto.dat_nar;

                    if (base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_inzobr", 0) == 1)
                    {
                        dto.insolvence = "Zobrazit nenalezeno.";
                        string stavyIsir = base.UserProcess.Configuration.GetDatabaseParameter("gin_rad_isirvar", string.Empty);

                        var l_oSeznamInsolvenci = new GInsolvencniRizeni(base.UserProcess).SeznamInsolvencnichRizeni(ico, rc, nazev, obec, ulice, cpop, dat_nar);

                        if (l_oSeznamInsolvenci.Rows.Count > 0)
                        {
                            if (("," + stavyIsir + ",").Contains("," + l_oSeznamInsolvenci.Rows[0].druh_stav_rizeni.ToString() + ","))
                            {
                                dto.insolvence = l_oSeznamInsolvenci.Rows[0].druh_stav_r_txt;
                            }
                            continue;
                        }
                    }
                }
            }
        }

        private void ZkontrolujPripadneAnonymizuj(IList<GGinsesuPolDto> List)
        {
            Log.Debug($"GReaderGinsesuPol - ZkontrolujPripadneAnonymizuj");
            foreach (GGinsesuPolDto dto in List)
            {
                //pokud nemá uživatel právo prohlížení ESU tak anonymizace
                if (!GEsuClientCommon.PravoProhlizeniEsu(dto.ur_pri))
                {
                    dto.aktivita = GInt16.Null;
                    dto.nazev = GString.Null;
                    dto.ico = GString.Null;
                    dto.rc = GString.Null;
                    dto.num_zast = GInt16.Null;
                    dto.esu_txt = GString.Null;
                    dto.id_ds = GString.Null;
                    dto.typ_esu = GInt16.Null;
                    dto.aktivita_zast = GInt16.Null;
                    dto.zast_txt = GString.Null;
                    dto.typ_zo = GInt16.Null;
                    dto.ixp = GString.Null;
                    dto.insolvence = GString.Null;
                    dto.stupen_ver = GInt16.Null;
                    dto.dat_nar = GDate.Null;
                    dto.stat = GInt16.Null;
                    dto.dic = GString.Null;
                    dto.stat_txt = GString.Null;
                    dto.obec = GString.Null;
                    dto.psc = GString.Null;
                    dto.ulice = GString.Null;
                    dto.tel = GString.Null;
                    dto.zkratka = GString.Null;
                    dto.mail = GString.Null;
                    dto.cpop = GString.Null;
                    dto.oc = GString.Null;
                    dto.jmeno = GString.Null;
                    dto.prijmeni = GString.Null;
                    dto.tit_pred = GString.Null;
                    dto.tit_za = GString.Null;
                    dto.anonymizovano = true;
                }
            }
        }

        private void VyhodnotIszr(IList<GGinsesuPolDto> List)
        {
            Log.Debug($"GReaderGinsesuPol - VyhodnotIszr");
            var zobrazitIszrText = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_iszrvar", "").Trim().Length>1;
            var zobrazitIszrImage = base.UserProcess.Configuration.GetDatabaseParameter("gin_esu_iszrblo", "").Trim().Length>1;
            if (zobrazitIszrText || zobrazitIszrImage)
            {
                var l_oGincsesTable = new GReaderGincses(base.UserProcess).ReadData();
                foreach (GGinsesuPolDto dto in List)
                {
                    dto.iszrTxt = GetIszrText(dto, l_oGincsesTable);
                    if (dto.iszrTxt != null && !dto.iszrTxt.IsNullOrEmpty)
                    {
                        dto.iszrTxt = Telvovio.General.GResources.GetResourceText(31920004, dto.iszrTxt.Trim());
                    }
                    if (dto.iszrTxt != null && !dto.iszrTxt.IsNullOrEmpty)
                    {
                        if (dto.iszr == null || dto.iszr.IsNull)
                        {
                            dto.iszr = GetIszrImage(dto);
                        }
                    }
                }
            }
        }

        private string GetIszrText(GGinsesuPolDto dto, GGincsesDataSet.SeznamDataTable l_oGincsesTable)
        {
            if (dto == null) return null;

            var l_oRow = l_oGincsesTable.Rows.FirstOrDefault(row => row.stupen_ver == dto.stupen_ver);
            if (l_oRow != null) return l_oRow.stav_ver_txt.BaseValueTrimmed;
            return null;
        }

        private GInt16 GetIszrImage(GGinsesuPolDto dto)
        {
            if (dto == null) return null;
            if (dto.stupen_ver != null && !dto.stupen_ver.IsNull)
            {
                if (dto.stupen_ver == (GInt16)55 || dto.stupen_ver == (GInt16)65) return (GInt16)1;
            }
            if (dto.stupen_ver != null && !dto.stupen_ver.IsNull && dto.stupen_ver == (GInt16)20) return (GInt16)2;
            return (GInt16)0;
        }

        private List<GGinsesuPolDto> GetPrekrocenLimitList()
        {
            var o = new GGinsesuPolDto() { nazev = "PrekorcenLimitMaxLIMITLIMITLIMIT" };
            return new List<GGinsesuPolDto> { o };
        }

        protected virtual IGGinsesuPol Reader
        {
            get
            {
                if (m_Reader == null)
                {
                    m_Reader = (IGGinsesuPol)UserProcess.CreateObject(typeof(IGGinsesuPol));
                }

                return m_Reader;
            }
            set
            {
                m_Reader = value;
            }
        }

        public GGinsesuPolDto Data = new GGinsesuPolDto();

        private GBaseFilter<GString> m_FilterIxsEsu = new GBaseFilter<GString>();
        private GBaseFilter<GString> m_FilterLic = new GBaseFilter<GString>();
        private GBaseFilter<GInt16> m_FilterAktivita = new GBaseFilter<GInt16>((GInt16)100);
        private GBaseFilter<GString> m_FilterNazev = new GBaseFilter<GString>();
        private GBaseFilter<GString> m_FilterIco = new GBaseFilter<GString>();
        private GBaseFilter<GInt16> m_FilterNumZast = new GBaseFilter<GInt16>();
        private GBaseFilter<GString> m_FilterEsuTxt = new GBaseFilter<GString>();
        private GBaseFilter<GString> m_FilterIdDs = new GBaseFilter<GString>();
        private GBaseFilter<GInt16> m_FilterPorZast = new GBaseFilter<GInt16>();
        private GBaseFilter<GString> m_FilterZastTxt = new GBaseFilter<GString>();
        private GBaseFilter<GInt16> m_FilterAktivitaZast = new GBaseFilter<GInt16>();
        private GBaseFilter<GInt16> m_FilterTypEsu = new GBaseFilter<GInt16>();
        private GBaseFilter<GString> m_FilterIxp = new GBaseFilter<GString>();
        private GBaseFilter<GInt16> m_FilterUrPri = new GBaseFilter<GInt16>();

        public GReaderGinsesuPol(GUserProcess userProcess)
            : base(userProcess)
        {
        }

        public override object GetDto()
        {
            return Data;
        }

        #region Properties

        [Field(IsKey = true)]
        public GString IxsEsu
        {
            get { return GString.Parse(Data.ixs_esu, 12); }
        }

        [Field(IsKey = true)]
        public GString Lic
        {
            get { return GString.Parse(Data.lic, 4); }
        }

        [Field]
        public GInt16 Aktivita
        {
            get { return GInt16.Parse(Data.aktivita); }
        }

        [Field]
        public GString Nazev
        {
            get { return GString.Parse(Data.nazev, 100); }
        }

        [Field]
        public GString Ico
        {
            get { return GString.Parse(Data.ico, 14); }
        }

        [Field]
        public GInt16 NumZast
        {
            get { return GInt16.Parse(Data.num_zast); }
        }

        [Field]
        public GString EsuTxt
        {
            get { return GString.Parse(Data.esu_txt, 254); }
        }

        [Field]
        public GString IdDs
        {
            get { return GString.Parse(Data.id_ds, 100); }
        }

        [Field(IsKey = true)]
        public GInt16 PorZast
        {
            get { return GInt16.Parse(Data.por_zast); }
        }

        [Field]
        public GString ZastTxt
        {
            get { return GString.Parse(Data.zast_txt, 254); }
        }

        [Field]
        public GInt16 AktivitaZast
        {
            get { return GInt16.Parse(Data.aktivita_zast); }
        }

        [Field]
        public GInt16 TypEsu
        {
            get { return GInt16.Parse(Data.typ_esu); }
        }

        [Field]
        public GString Insolvence
        {
            get { return GString.Parse(Data.insolvence, 254); }
        }

        [Field]
        public GInt16 UrPri
        {
            get { return GInt16.Parse(Data.ur_pri); }
        }

        [Field]
        public GBoolean Anonymizovano
        {
            get { return GBoolean.Parse(Data.anonymizovano); }
        }

        [Field]
        public GInt16 Iszr
        {
            get { return GInt16.Parse(Data.iszr); }
        }

        [Field(FieldName = "iszrTxt")]
        public GString IszrTxt
        {
            get { return GString.Parse(Data.iszrTxt); }
        }

        [Field]
        public GString Rc
        {
            get { return GString.Parse(Data.rc, 10); }
        }

        [Field]
        public GString Dic
        {
            get { return GString.Parse(Data.dic, 15); }
        }

        [Field]
        public GInt16 Stat
        {
            get { return GInt16.Parse(Data.stat); }
        }

        [Field]
        public GDate DatNar
        {
            get { return GDate.Parse(Data.dat_nar); }
        }

        [Field]
        public GString StatTxt
        {
            get { return GString.Parse(Data.stat_txt); }
        }

        [Field]
        public GString Obec
        {
            get { return GString.Parse(Data.obec, 48); }
        }

        [Field]
        public GString Psc
        {
            get { return GString.Parse(Data.psc, 12); }
        }

        [Field]
        public GString Ulice
        {
            get { return GString.Parse(Data.ulice, 48); }
        }

        [Field]
        public GString Tel
        {
            get { return GString.Parse(Data.tel, 33); }
        }

        [Field]
        public GString Zkratka
        {
            get { return GString.Parse(Data.zkratka, 16); }
        }

        [Field]
        public GString Mail
        {
            get { return GString.Parse(Data.mail, 254); }
        }

        [Field]
        public GString Cpop
        {
            get { return GString.Parse(Data.cpop); }
        }

        [Field]
        public GInt16 PrizDph
        {
            get { return GInt16.Parse(Data.priz_dph); }
        }

        [Field]
        public GString IxsPrev
        {
            get { return GString.Parse(Data.ixs_prev, 12); }
        }

        [Field]
        public GString Oc
        {
            get { return GString.Parse(Data.oc); }
        }

        [Field]
        public GString Jmeno
        {
            get { return GString.Parse(Data.jmeno); }
        }

        [Field]
        public GString Prijmeni
        {
            get { return GString.Parse(Data.prijmeni); }
        }

        [Field]
        public GString TitPred
        {
            get { return GString.Parse(Data.tit_pred); }
        }

        [Field]
        public GString TitZa
        {
            get { return GString.Parse(Data.tit_za); }
        }

        protected override void InternalClear()
        {
            Data = new GGinsesuPolDto();
        }

        #endregion Properties

        #region Filters

        [Filter(FilterColumn = "ixs_esu")]
        public GBaseFilter<GString> FilterIxsEsu { get { return m_FilterIxsEsu; } set { m_FilterIxsEsu = CheckNullFilter(value); } }
        [Filter(FilterColumn = "lic")]
        public GBaseFilter<GString> FilterLic { get { return m_FilterLic; } set { m_FilterLic = CheckNullFilter(value); } }
        [Filter(FilterColumn = "aktivita")]
        public GBaseFilter<GInt16> FilterAktivita { get { return m_FilterAktivita; } set { m_FilterAktivita = CheckNullFilter(value); } }
        [Filter(FilterColumn = "nazev")]
        public GBaseFilter<GString> FilterNazev { get { return m_FilterNazev; } set { m_FilterNazev = CheckNullFilter(value); } }
        [Filter(FilterColumn = "ico")]
        public GBaseFilter<GString> FilterIco { get { return m_FilterIco; } set { m_FilterIco = CheckNullFilter(value); } }
        [Filter(FilterColumn = "num_zast")]
        public GBaseFilter<GInt16> FilterNumZast { get { return m_FilterNumZast; } set { m_FilterNumZast = CheckNullFilter(value); } }
        [Filter(FilterColumn = "esu_txt")]
        public GBaseFilter<GString> FilterEsuTxt { get { return m_FilterEsuTxt; } set { m_FilterEsuTxt = CheckNullFilter(value); } }
        [Filter(FilterColumn = "id_ds")]
        public GBaseFilter<GString> FilterIdDs { get { return m_FilterIdDs; } set { m_FilterIdDs = CheckNullFilter(value); } }
        [Filter(FilterColumn = "por_zast")]
        public GBaseFilter<GInt16> FilterPorZast { get { return m_FilterPorZast; } set { m_FilterPorZast = CheckNullFilter(value); } }
        [Filter(FilterColumn = "zast_txt")]
        public GBaseFilter<GString> FilterZastTxt { get { return m_FilterZastTxt; } set { m_FilterZastTxt = CheckNullFilter(value); } }
        [Filter(FilterColumn = "aktivita_zast")]
        public GBaseFilter<GInt16> FilterAktivitaZast { get { return m_FilterAktivitaZast; } set { m_FilterAktivitaZast = CheckNullFilter(value); } }
        [Filter(FilterColumn = "typ_esu")]
        public GBaseFilter<GInt16> FilterTypEsu { get { return m_FilterTypEsu; } set { m_FilterTypEsu = CheckNullFilter(value); } }
        [Filter(FilterColumn = "ixp")]
        public GBaseFilter<GString> FilterIxp { get { return m_FilterIxp; } set { m_FilterIxp = CheckNullFilter(value); } }
        [Filter(FilterColumn = "ur_pri")]
        public GBaseFilter<GInt16> FilterUrPri { get { return m_FilterUrPri; } set { m_FilterUrPri = CheckNullFilter(value); } }


        protected virtual GFilter<FilterGinsesuPol>[] GetFilters()
        {
            return new GFilter<FilterGinsesuPol>[]
            {
            new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.ixsEsu, FilterIxsEsu), new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.lic, FilterLic)
            , new GFilter<FilterGinsesuPol, GInt16>(FilterGinsesuPol.aktivita, FilterAktivita), new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.nazev, FilterNazev)
            , new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.ico, FilterIco), new GFilter<FilterGinsesuPol, GInt16>(FilterGinsesuPol.numZast, FilterNumZast)
            , new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.esuTxt, FilterEsuTxt), new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.idDs, FilterIdDs)
            , new GFilter<FilterGinsesuPol, GInt16>(FilterGinsesuPol.porZast, FilterPorZast), new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.zastTxt, FilterZastTxt)
            , new GFilter<FilterGinsesuPol, GInt16>(FilterGinsesuPol.aktivitaZast, FilterAktivitaZast), new GFilter<FilterGinsesuPol, GInt16>(FilterGinsesuPol.typEsu, FilterTypEsu)
            , new GFilter<FilterGinsesuPol, GString>(FilterGinsesuPol.ixp, FilterIxp), new GFilter<FilterGinsesuPol, GInt16>(FilterGinsesuPol.urPri, FilterUrPri)
            };
        }

        #endregion Filters

        #region Data access

        public override IGAppLogicDataRequest CreateRequest()
        {
            return new GAppLogicDataRequest<GFilter<FilterGinsesuPol>>
            {
                Filters = GetFilters()
            };
        }

        protected override DataTable ReadDbData()
        {
            return ReadDbDataFiltered(GetFilters()).ToDataTable();
        }

        /// <summary>
        /// Reads data from database
        /// </summary>
        /// <param name="filters">Dtos filter array used for filtering of read data.</param>
        /// <returns>Filled DataTable.</returns>
        public DataTable ReadData(params GFilter<FilterGinsesuPol>[] filters)
        {
            return ReadDbDataFiltered(GFilter<FilterGinsesuPol>.JoinFilters(GetFilters(), filters)).ToDataTable();
        }

        public override IGAppLogicData ReadData(IGAppLogicDataRequest c)
        {
            return ReadData((GAppLogicDataRequest<GFilter<FilterGinsesuPol>>)c);
        }

        public virtual GAppLogicData<GGinsesuPolDto> ReadData(GAppLogicDataRequest<GFilter<FilterGinsesuPol>> c)
        {
            if (c.FastFilter != null)
            {
                var fastFilter = new GFastFilter<FilterGinsesuPol>(FilterGinsesuPol.fastFilter, c.FastFilter);
                return new GAppLogicData<GGinsesuPolDto>(c, ReadDbDataFiltered(GFilter<FilterGinsesuPol>.JoinFilters(c.Filters, fastFilter))) { FastFilterUsed = fastFilter.Value.ToString() };
            }
            return new GAppLogicData<GGinsesuPolDto>(c, ReadDbDataFiltered(c.Filters));
        }

        protected override void InternalSetData(DataRow row)
        {
            InternalSetData(row.ToDto<GGinsesuPolDto>());
        }

        protected override void InternalSetData(IGDto dto)
        {
            InternalSetData((GGinsesuPolDto)dto);
        }

        protected virtual void InternalSetData(GGinsesuPolDto dto)
        {
            Data.ixs_esu = dto.ixs_esu.Trimmed;
            Data.lic = dto.lic.Trimmed;
            Data.aktivita = dto.aktivita;
            Data.nazev = dto.nazev.Trimmed;
            Data.ico = dto.ico.Trimmed;
            Data.num_zast = dto.num_zast;
            Data.esu_txt = dto.esu_txt.Trimmed;
            Data.id_ds = dto.id_ds.Trimmed;
            Data.por_zast = dto.por_zast;
            Data.zast_txt = dto.zast_txt.Trimmed;
            Data.aktivita_zast = dto.aktivita_zast;
            Data.typ_esu = dto.typ_esu;
            Data.insolvence = dto.insolvence.Trimmed;
            Data.ur_pri = dto.ur_pri;
            Data.anonymizovano = dto.anonymizovano;
            Data.iszr = dto.iszr;
            Data.iszrTxt = dto.iszrTxt.Trimmed;
            Data.rc = dto.rc.Trimmed;
            Data.dic = dto.dic.Trimmed;
            Data.stat = dto.stat;
            Data.dat_nar = dto.dat_nar;
            Data.stat_txt = dto.stat_txt.Trimmed;
            Data.obec = dto.obec.Trimmed;
            Data.psc = dto.psc.Trimmed;
            Data.ulice = dto.ulice.Trimmed;
            Data.tel = dto.tel.Trimmed;
            Data.zkratka = dto.zkratka.Trimmed;
            Data.mail = dto.mail.Trimmed;
            Data.cpop = dto.cpop.Trimmed;
            Data.priz_dph = dto.priz_dph;
            Data.ixs_prev = dto.ixs_prev.Trimmed;
            Data.oc = dto.oc.Trimmed;
            Data.jmeno = dto.jmeno.Trimmed;
            Data.prijmeni = dto.prijmeni.Trimmed;
            Data.tit_pred = dto.tit_pred.Trimmed;
            Data.tit_za = dto.tit_za.Trimmed;
        }

        #endregion Data access

        public void CopyFrom(GReaderGinsesuPol from)
        {
            Data = from.Data;
        }

        #region Data manipulation and validity
        
        public bool SetValidData(GString ixs_esu, GString lic, GInt16 aktivita, GString nazev, GString ico, GInt16 num_zast, GString esu_txt, GString id_ds, GInt16 por_zast, GString zast_txt, GInt16 aktivita_zast, GInt16 typ_esu, GString insolvence, GInt16 ur_pri, GBoolean anonymizovano, GInt16 iszr, GString iszrTxt, GString rc, GString dic, GInt16 stat, GDate dat_nar, GString stat_txt, GString obec, GString psc, GString ulice, GString tel, GString zkratka, GString mail, GString cpop, GInt16 priz_dph, GString ixs_prev, GString oc, GString jmeno, GString prijmeni, GString tit_pred, GString tit_za)
        {
            if (ixs_esu == null || ixs_esu.IsNull)
            {
                Clear();
                return false;
            }
            
            if (lic == null || lic.IsNull)
            {
                Clear();
                return false;
            }
            
            if (por_zast == null || por_zast.IsNull)
            {
                Clear();
                return false;
            }
            
            Data.ixs_esu = ixs_esu;
            Data.lic = lic;
            Data.aktivita = aktivita;
            Data.nazev = nazev;
            Data.ico = ico;
            Data.num_zast = num_zast;
            Data.esu_txt = esu_txt;
            Data.id_ds = id_ds;
            Data.por_zast = por_zast;
            Data.zast_txt = zast_txt;
            Data.aktivita_zast = aktivita_zast;
            Data.typ_esu = typ_esu;
            Data.insolvence = insolvence;
            Data.ur_pri = ur_pri;
            Data.anonymizovano = anonymizovano;
            Data.iszr = iszr;
            Data.iszrTxt = iszrTxt;
            Data.rc = rc;
            Data.dic = dic;
            Data.stat = stat;
            Data.dat_nar = dat_nar;
            Data.stat_txt = stat_txt;
            Data.obec = obec;
            Data.psc = psc;
            Data.ulice = ulice;
            Data.tel = tel;
            Data.zkratka = zkratka;
            Data.mail = mail;
            Data.cpop = cpop;
            Data.priz_dph = priz_dph;
            Data.ixs_prev = ixs_prev;
            Data.oc = oc;
            Data.jmeno = jmeno;
            Data.prijmeni = prijmeni;
            Data.tit_pred = tit_pred;
            Data.tit_za = tit_za;
            m_bDataValid = true;
            return true;
        }
        
        public override void SetValidDataFromKeys(string[] keys)
        {
            SetValidData(GString.Parse(keys[0]), GString.Parse(keys[1]), GInt16.Parse(keys[2]));
        }

        public override object Verify(object o)
        {
            return Verify((GGinsesuPolDto)o);
        }

        public virtual GGinsesuPolDto Verify(GGinsesuPolDto o)
        {
            SetValidData(o.ixs_esu, o.lic, o.por_zast);
            return Data;
        }
        
        #endregion Data manipulation and validity
    }
}
