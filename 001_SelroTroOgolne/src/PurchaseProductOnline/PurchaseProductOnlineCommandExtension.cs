/*
 * Adds indexed order lines and two working lists to the purchase command, and sets the GUID
 * explicitly.
 */
using SelroTro.Ogolne.Dto.Price;
using System;
using System.Collections.Generic;

namespace SelroTro.Ogolne.PurchaseProductOnline
{
    public class PurchaseProductOnlineCommandExtension : PurchaseProductsOnlineCommand
    {
        public PurchaseProductOnlineCommandExtension(string fiks, string nr_kontrahenta_cyvedor, List<string> lista_nr_cyvedor_ilosc, bool odpowiedz_mp, string zrodlo, string uwagi_mco, bool odbior_osobisty, string userHost, List<ReqOrder> lista_nr_cyvedor_ilosc_ext, string guid)
            : base(fiks, nr_kontrahenta_cyvedor, lista_nr_cyvedor_ilosc, odpowiedz_mp, zrodlo, uwagi_mco, odbior_osobisty, userHost)
        {
            this.ListaNrCyvedorIloscExt = lista_nr_cyvedor_ilosc_ext;
            // Runs after the base constructor has already taken a GUID from the order lines, so
            // the guid argument overwrites it, null included.
            base.SetGuid(guid);

        }
        public List<ReqOrder> ListaNrCyvedorIloscExt { get; private set; }

        public List<Tuple<int, string>> ProcessedPositionsWithIndex { get; set; } = new List<Tuple<int, string>>();
        public List< ReqOrder> MixedStockLackPositions { get; set; } = new List<ReqOrder>();

        /// <summary>
        /// Public route to the base class's internal replacement of ListaNrCyvedorIlosc.
        /// </summary>
        public void SetNewOrderList(List<string> result)
        {
            base.SetNewOrderList(result);
        }

        public void ClearLinkedList()
        {
            this.ProcessedPositionsWithIndex.Clear();
        }
        /// <summary>
        /// Takes over the other command's list instances rather than copying them. Later changes,
        /// or ClearLinkedList on either side, therefore show in both.
        /// </summary>
        public void CopyImportantLists(PurchaseProductOnlineCommandExtension ppo)
        {
            ProcessedPositionsWithIndex = ppo.ProcessedPositionsWithIndex;
            MixedStockLackPositions = ppo.MixedStockLackPositions;
        }
    }
}
