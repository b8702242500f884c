/*
 * Holds one online purchase request as given to the constructor, plus a GUID taken from the order
 * lines. Within this class hierarchy, the order list, the GUID and PricesList are the only values
 * that can change after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Ogolne.Dto.Price;

namespace SelroTro.Ogolne.PurchaseProductOnline
{
    public class PurchaseProductsOnlineCommand
    {
        public PurchaseProductsOnlineCommand(string fiks, string nr_kontrahenta_cyvedor, List<string> lista_nr_cyvedor_ilosc, 
            bool odpowiedz_mp, string zrodlo, string uwagi_mco, bool odbior_osobisty, string userHost, List<Price> prices = null)
        {
            this.Fiks = fiks;
            this.NrKontrahentaCyvedor = nr_kontrahenta_cyvedor;
            this.ListaNrCyvedorIlosc = lista_nr_cyvedor_ilosc;
            this.OdpowiedzMp = odpowiedz_mp;
            this.Zrodlo = zrodlo;
            this.UwagiMco = uwagi_mco;
            this.OdbiorOsobisty = odbior_osobisty;
            this.UserHost = userHost;
            this.PricesList = prices;
            //Dodanie guida id
            this.SetGuid(lista_nr_cyvedor_ilosc);
        }
        public string Fiks { get; private set; }
        public string NrKontrahentaCyvedor { get; private set; }
        public List<string> ListaNrCyvedorIlosc { get; private set; }
        public bool OdpowiedzMp { get; private set; }
        public string Zrodlo { get; private set; }
        public string UwagiMco { get; private set; }
        public bool OdbiorOsobisty { get; private set; }
        public string UserHost { get; private set; }
        private string Guid { get; set;}
        public List<Price> PricesList { get; set; }

        internal void SetNewOrderList(List<string> result)
        {
            ListaNrCyvedorIlosc = result;
        }

        /// <summary>
        /// Looks for the single entry starting with "GUID" and keeps the text between its first and
        /// any second '|', so "GUID|abc" gives "abc". If no entry matches, the GUID is left
        /// unchanged. More than one match throws InvalidOperationException, and a match without '|'
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void SetGuid(List<string> s)
        {
            var findGuid = s.SingleOrDefault(w => w.StartsWith("GUID"));
            if (!string.IsNullOrEmpty(findGuid))
            {
                this.Guid = findGuid.Split('|')[1];
               
            }
            
        }
        public void SetGuid(string guid)
        {
            this.Guid = guid;
        }
        public string GetGuid()
        {
            return this.Guid;
        }
    }
}
