/*
 * Forwards every call to a server-side IGEkosdic proxy that the constructor creates once for each
 * instance. Each method passes its arguments through and returns the server's result as it is. The
 * second OverUcetVRegistru overload is the one difference, because it drops the out date. The only
 * state is that proxy, so a GUserProcess able to create IGEkosdic objects is all the class needs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.General.ApplicationInterface;
using Telvovio.Esu.Interface;

namespace Telvovio.Esu.Client
{
    public class GEkosdic : GAppLogicClient
    {
        //------------------------------------------------------------------------------- 
        // inicializace instance 

        private IGEkosdic m_oAppLogic;


        public GEkosdic(GUserProcess userProcess) : base(userProcess)
        {
            // Every other member uses this field, so it has to be set here. The cast assumes that
            // CreateObject returns an IGEkosdic.
            m_oAppLogic = (IGEkosdic)UserProcess.CreateObject(typeof(IGEkosdic));
        }

        public GrozhraniCRPDPHTypes.StatusType GetNespolehlivyPlatce(List<String> dic, String url, GProxyType proxyT, String ProxyServer, String ProxyUser, String ProxyPasswd, out GrozhraniCRPDPHTypes.InformaceOPlatciType[] statutPlatceDph)
        {
            // The status is the return value, and the per-DIC results come back through the out
            // array. The proxy type, server, user and password are forwarded exactly as given.
            return m_oAppLogic.GetNespolehlivyPlatce(dic, url, proxyT, ProxyServer, ProxyUser, ProxyPasswd, out statutPlatceDph);
        }

        public GEkosdicDataSet.SeznamDataTable Seznam(params GFilter<FilterEkosdic>[] filters)
        {
            return m_oAppLogic.Seznam(filters);
        }

        public int OverDicDph(List<string> listDic)
        {
            return m_oAppLogic.OverDicDph(listDic);
        }

        public string GetErrTxt(int i)
        {
            return m_oAppLogic.GetErrTxt(i);
        }

        public GInt16 GetPrizNespPla(GString dic)
        {
            return m_oAppLogic.GetPrizNespPla(dic);
        }

        public GInt32 GetPocetUctu(GString dic)
        {
            return m_oAppLogic.GetPocetUctu(dic);
        }

        public GString DicZformatuj(GString dic, bool oriznoutPrvniDvaZnaky)
        {
            return m_oAppLogic.DicZformatuj(dic, oriznoutPrvniDvaZnaky);
        }

        public GDecimal GetDicCz(GString dic, bool oriznoutPrvniDvaZnaky)
        {
            return m_oAppLogic.GetDicCz(dic, oriznoutPrvniDvaZnaky);
        }

        public bool BylDnesDotazDoRegistru(GString dic)
        {
            return m_oAppLogic.BylDnesDotazDoRegistru(dic);
        }

        public RegDphStatusBU OverUcetVRegistru(GString dic, GString buTxt, out GDateTime datNezvNesp)
        {
            return m_oAppLogic.OverUcetVRegistru(dic, buTxt, out datNezvNesp);
        }

        public RegDphStatusBU OverUcetVRegistru(GString dic, GString buTxt)
        {
            // This variable is only there to satisfy the out argument, and whatever date the
            // server writes into it is thrown away. Callers that need that date must use the
            // three-argument overload.
            GDateTime dummyNezvNesp = GDateTime.Null;
            return m_oAppLogic.OverUcetVRegistru(dic, buTxt, out dummyNezvNesp);
        }
    }
}
