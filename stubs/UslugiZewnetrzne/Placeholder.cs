namespace SelroTro.UslugiZewnetrzne
{
    public class CLDostawcaFakturaMP { }
    public class CLDostawcaFakturaPB { }
    public interface IDostawcaFaktura { }
    public class CLDostZamStanCenaMP { }
    public class CLDostZamStanCenaPB { }
    public class CLDostawcaMP { }
}
namespace SelroTro.UslugiZewnetrzne.WCFProfiKlient
{
    public class NiepobraneFakturyOdpowiedz { }
    public class NiepobranaFaktura { }
    public class PozycjeFakturyOdpowiedz { }
    public class PozycjaFaktury { }
    public class ArtykulDane { }
    public class StanCenaZamowienieOdpowiedz { }
    public class StanCenaZamowienie { }
    public class BladAutoryzacja { }
}
