/*
 * Declares the records that map accounting data onto XML elements through XmlSerializer
 * attributes: purchase and sales documents with their items and payments, bank account records
 * with their ledger entries, cash-book lines, document links, and reference lists such as
 * classifications, VAT categories, currency rates, countries and resource links. Most list holders
 * derive from CLBazowa and wrap a single List of one record type, so one batch carries one kind of
 * record. Dates and many codes are kept as strings, so no date parsing happens while XML is read.
 * Two CLEksportDokument subclasses turn a document number into export text by matching it against
 * two patterns. NativeMethods declares two Win32 imports.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using SelroTro.ObiektyDanych;
using SelroTro.ObiektyDanych.Aktyw;
using StringLookup = SelroTro.ObiektyDanych.MessageCatalog;

/// <summary>
/// One row of a classification list; every value, the Inactive flag included, is kept as raw text,
/// so how that flag is encoded is left to whoever reads it.
/// </summary>
internal sealed class ClassificationItem
{
	[XmlElement("KLASA")]
	private string ClassName;

	[XmlElement("SYMBOL")]
	private string Symbol;

	[XmlElement("NAZWA")]
	private string Name;

	[XmlElement("NUMERACJA")]
	private string Numbering;

	[XmlElement("SERIA_OPERATORA")]
	private string OperatorSeries;

	[XmlElement("NIEAKTYWNA")]
	private string Inactive;
}

/// <summary>
/// Groups purchase documents for transfer; Documents has no XML attribute, so XmlSerializer writes
/// it as an element named Documents holding one PurchaseDocument element per item, and renaming the
/// field or the type changes the XML shape.
/// </summary>
internal sealed class DocumentBatch : CLBazowa
{
	public List<PurchaseDocument> Documents;
}

[XmlInclude(typeof(ClassificationBatch))]
internal sealed class ClassificationBatch : CLBazowa
{
	private List<ClassificationItem> Items;
}

/// <summary>
/// Same batch layout as DocumentBatch but for sales documents; if the SaleDocuments element is
/// absent on read, the field stays null, so callers need to check for null before iterating.
/// </summary>
internal sealed class SaleDocumentBatch : CLBazowa
{
	public List<SalesDocument> SaleDocuments;
}

/// <summary>
/// Holds one base document id read from BAZA_DOC_ID; it has no other fields, so it is only a
/// reference and carries no document data.
/// </summary>
internal sealed class BaseDocumentReference
{
	[XmlElement("BAZA_DOC_ID")]
	public string BaseDocumentId;
}

/// <summary>
/// Unlike the batch classes around it, this set does not derive from CLBazowa and holds only a list
/// of base document references.
/// </summary>
[XmlInclude(typeof(DocumentReferenceSet))]
internal sealed class DocumentReferenceSet
{
	public List<BaseDocumentReference> DocumentReferences;
}

internal sealed class SourceAccount
{
	[XmlElement("ID_ZRODLA")]
	private string SourceId;

	[XmlElement("NAZWA")]
	private string Name;

	[XmlElement("TYP")]
	private string Type;

	[XmlElement("RACHUNEK")]
	private string Account;

	[XmlElement("RACHUNEK_ID")]
	private string AccountId;

	[XmlElement("TERMIN")]
	private int Term;

	private List<CurrencyAccount> CurrencyAccounts;
}

/// <summary>
/// One line of a bank account record, carrying amount, currency quote, counterparty address, bank
/// and card details and a ledger account. Amount and AmountPln are both read as given; no code here
/// derives one from the other using RateUnits and RateAgainst.
/// </summary>
internal sealed class LedgerEntry
{
	[XmlElement("ID_ZRODLA_ZAPISU")]
	public string SourceEntryId;

	[XmlElement("SYMBOL_DOKUMENTU_ZAPISU")]
	public string DocumentSymbolEntry;

	[XmlElement("SYMBOL_DOKUMENTU_ZAPISU_ID")]
	public string DocumentSymbolEntryId;

	[XmlElement("DATA_DOK")]
	public string DocumentDate;

	[XmlElement("NUMER_ZAPISU")]
	public string EntryNumber;

	[XmlElement("NUMERATOR_REJESTR")]
	public string NumeratorRegister;

	/// <summary>
	/// Being an int, this is 0 when the element is missing from the XML, so 0 cannot be told apart
	/// from an absent number.
	/// </summary>
	[XmlElement("NUMERATOR_NUMER_NR_ZAPISU")]
	public int NumeratorEntryNumber;

	[XmlElement("NUMER_OBCY_ZAPISU")]
	public string ForeignEntryNumber;

	[XmlElement("LP")]
	public int LineNumber;

	[XmlElement("TYP")]
	public string Type;

	/// <summary>
	/// Decimal fields make deserialization fail when the element holds text that does not parse as
	/// a number, unlike the string fields around them.
	/// </summary>
	[XmlElement("KWOTA")]
	public decimal Amount;

	[XmlElement("WALUTA")]
	public string Currency;

	[XmlElement("WALUTA_DOK")]
	public string DocumentCurrency;

	/// <summary>
	/// The rate is kept as text while the quote pair below is decimal, so any arithmetic on the
	/// rate needs a parse by the caller.
	/// </summary>
	[XmlElement("KURS_WALUTY")]
	public string ExchangeRate;

	[XmlElement("NOTOWANIE_WALUTY_ILE")]
	public decimal RateUnits;

	[XmlElement("NOTOWANIE_WALUTY_ZA_ILE")]
	public decimal RateAgainst;

	[XmlElement("DATA_KURSU")]
	public string RateDate;

	[XmlElement("KWOTA_PLN")]
	public decimal AmountPln;

	[XmlElement("KIERUNEK")]
	public string Direction;

	[XmlElement("PODLEGA_ROZLICZENIU")]
	public string Settled;

	[XmlElement("TYP_PODMIOTU")]
	public string SubjectType;

	[XmlElement("JEST_WYNAGRODZENIEM")]
	public string IsRemuneration;

	[XmlElement("PODMIOT")]
	public string Subject;

	[XmlElement("PODMIOT_ID")]
	public string SubjectId;

	[XmlElement("NAZWA1")]
	public string Name1;

	[XmlElement("NAZWA2")]
	public string Name2;

	[XmlElement("NAZWA3")]
	public string Name3;

	[XmlElement("KRAJ")]
	public string Country;

	[XmlElement("WOJEWODZTWO")]
	public string Voivodeship;

	[XmlElement("POWIAT")]
	public string County;

	[XmlElement("GMINA")]
	public string Commune;

	[XmlElement("ULICA")]
	public string Street;

	[XmlElement("NR_DOMU")]
	public string HouseNumber;

	[XmlElement("NR_LOKALU")]
	public string ApartmentNumber;

	[XmlElement("MIASTO")]
	public string City;

	[XmlElement("KOD_POCZTOWY")]
	public string PostalCode;

	[XmlElement("POCZTA")]
	public string PostOffice;

	[XmlElement("DODATKOWE")]
	public string Additional;

	[XmlElement("BANK_NR")]
	public string BankNumber;

	[XmlElement("BANK_ID")]
	public string BankId;

	[XmlElement("NR_RACHUNKU")]
	public string AccountNumber;

	[XmlElement("IBAN")]
	public string Iban;

	[XmlElement("KARTA_KR")]
	public string CardCode;

	[XmlElement("KARTA_KR_NUMER")]
	public string CardNumber;

	[XmlElement("KARTA_KR_DW")]
	public string CardDebitCredit;

	[XmlElement("KATEGORIA")]
	public string Category;

	[XmlElement("KATEGORIA_ID")]
	public string CategoryId;

	[XmlElement("OPIS")]
	public string Description;

	[XmlElement("KONTO")]
	public string LedgerAccount;

	/// <summary>
	/// Extra amounts for this entry; without an XML attribute this serializes as a CurrencyAmounts
	/// element wrapping KWOTYDODATKOWE elements.
	/// </summary>
	public List<KWOTYDODATKOWE> CurrencyAmounts;
}

internal sealed class SourceAccountBatch : CLBazowa
{
	private List<SourceAccount> Accounts;
}

/// <summary>
/// A purchase document: header data, counterparty and address, totals in document currency and in
/// PLN, then its items and payments as nested lists.
/// </summary>
internal sealed class PurchaseDocument
{
	[XmlElement("ID_ZRODLA")]
	public string SourceId;

	[XmlElement("SYMBOL_DOKUMENTU")]
	public string DocumentSymbol;

	[XmlElement("DATA_WYSTAWIENIA")]
	public string IssueDate;

	[XmlElement("DATA_OPERACJI")]
	public string OperationDate;

	[XmlElement("DATA_WPLYWU")]
	public string ReceiptDate;

	[XmlElement("NUMER")]
	public string Number;

	[XmlElement("NUMER_OBCY")]
	public string ForeignNumber;

	[XmlElement("REJESTR")]
	public string Register;

	[XmlElement("TYP_PODMIOTU")]
	public string SubjectType;

	[XmlElement("PODMIOT")]
	public string Subject;

	[XmlElement("PODMIOT_ID")]
	public string SubjectId;

	[XmlElement("NAZWA1")]
	public string Name1;

	[XmlElement("NAZWA2")]
	public string Name2;

	[XmlElement("NAZWA3")]
	public string Name3;

	[XmlElement("NIP_KRAJ")]
	public string NipCountry;

	[XmlElement("NIP")]
	public string Nip;

	[XmlElement("KRAJ")]
	public string Country;

	[XmlElement("WOJEWODZTWO")]
	public string Voivodeship;

	[XmlElement("POWIAT")]
	public string County;

	[XmlElement("GMINA")]
	public string Commune;

	[XmlElement("ULICA")]
	public string Street;

	[XmlElement("NR_DOMU")]
	public string HouseNumber;

	[XmlElement("NR_LOKALU")]
	public string ApartmentNumber;

	[XmlElement("MIASTO")]
	public string City;

	[XmlElement("KOD_POCZTOWY")]
	public string PostalCode;

	[XmlElement("POCZTA")]
	public string PostOffice;

	[XmlElement("DODATKOWE")]
	public string Additional;

	[XmlElement("ZALICZKOBIORCA")]
	public string AdvancePayee;

	[XmlElement("ZALICZKOBIORCA_ID")]
	public string AdvancePayeeId;

	[XmlElement("KATEGORIA")]
	public string Category;

	[XmlElement("KATEGORIA_ID")]
	public string CategoryId;

	[XmlElement("OPIS")]
	public string Description;

	[XmlElement("MAGAZYN_ZRODLOWY")]
	public string SourceWarehouse;

	[XmlElement("MAGAZYN_DOCELOWY")]
	public string TargetWarehouse;

	/// <summary>
	/// Stored as decimal here, while SalesDocument keeps the same KWOTA_RAZEM element as a string,
	/// so code copying between the two types must convert.
	/// </summary>
	[XmlElement("KWOTA_RAZEM")]
	public decimal TotalAmount;

	[XmlElement("WALUTA")]
	public string Currency;

	[XmlElement("KURS_WALUTY")]
	public string ExchangeRate;

	[XmlElement("NOTOWANIE_WALUTY_ILE")]
	public decimal RateUnits;

	[XmlElement("NOTOWANIE_WALUTY_ZA_ILE")]
	public decimal RateAgainst;

	[XmlElement("DATA_KURSU")]
	public string RateDate;

	[XmlElement("KWOTA_RAZEM_PLN")]
	public decimal TotalAmountPln;

	/// <summary>
	/// Kept as a string; nothing in this type checks it against TotalAmount or the items.
	/// </summary>
	[XmlElement("KONTROLA_SUMY")]
	public string ControlSum;

	/// <summary>
	/// Document lines; wrapped in an Items element with one POZYCJA element per line, and null when
	/// the element is absent on read.
	/// </summary>
	public List<POZYCJA> Items;

	[XmlElement("GENERACJA_PLATNOSCI")]
	public string PaymentGeneration;

	[XmlElement("FORMA_PLATNOSCI")]
	public string PaymentForm;

	[XmlElement("FORMA_PLATNOSCI_ID")]
	public string PaymentFormId;

	[XmlElement("TERMIN")]
	public string Term;

	/// <summary>
	/// Payment entries, serialized as a Payments element holding PLATNOSC elements.
	/// </summary>
	public List<PLATNOSC> Payments;
}

[XmlInclude(typeof(VatRateBatch))]
internal sealed class VatRateBatch : CLBazowa
{
	private List<VatCategory> Categories;
}

internal sealed class ResourceLink
{
	[XmlElement("SYMBOL")]
	public string Symbol;

	[XmlElement("NAZWA")]
	public string Name;

	[XmlElement("URL")]
	public string Url;
}

/// <summary>
/// A sales document with the same element names and order as PurchaseDocument, except that
/// TotalAmount is held as text.
/// </summary>
internal sealed class SalesDocument
{
	[XmlElement("ID_ZRODLA")]
	public string SourceId;

	[XmlElement("SYMBOL_DOKUMENTU")]
	public string DocumentSymbol;

	[XmlElement("DATA_WYSTAWIENIA")]
	public string IssueDate;

	[XmlElement("DATA_OPERACJI")]
	public string OperationDate;

	[XmlElement("DATA_WPLYWU")]
	public string ReceiptDate;

	[XmlElement("NUMER")]
	public string Number;

	[XmlElement("NUMER_OBCY")]
	public string ForeignNumber;

	[XmlElement("REJESTR")]
	public string Register;

	[XmlElement("TYP_PODMIOTU")]
	public string SubjectType;

	[XmlElement("PODMIOT")]
	public string Subject;

	[XmlElement("PODMIOT_ID")]
	public string SubjectId;

	[XmlElement("NAZWA1")]
	public string Name1;

	[XmlElement("NAZWA2")]
	public string Name2;

	[XmlElement("NAZWA3")]
	public string Name3;

	[XmlElement("NIP_KRAJ")]
	public string NipCountry;

	[XmlElement("NIP")]
	public string Nip;

	[XmlElement("KRAJ")]
	public string Country;

	[XmlElement("WOJEWODZTWO")]
	public string Voivodeship;

	[XmlElement("POWIAT")]
	public string County;

	[XmlElement("GMINA")]
	public string Commune;

	[XmlElement("ULICA")]
	public string Street;

	[XmlElement("NR_DOMU")]
	public string HouseNumber;

	[XmlElement("NR_LOKALU")]
	public string ApartmentNumber;

	[XmlElement("MIASTO")]
	public string City;

	[XmlElement("KOD_POCZTOWY")]
	public string PostalCode;

	[XmlElement("POCZTA")]
	public string PostOffice;

	[XmlElement("DODATKOWE")]
	public string Additional;

	[XmlElement("ZALICZKOBIORCA")]
	public string AdvancePayee;

	[XmlElement("ZALICZKOBIORCA_ID")]
	public string AdvancePayeeId;

	[XmlElement("KATEGORIA")]
	public string Category;

	[XmlElement("KATEGORIA_ID")]
	public string CategoryId;

	[XmlElement("OPIS")]
	public string Description;

	[XmlElement("MAGAZYN_ZRODLOWY")]
	public string SourceWarehouse;

	[XmlElement("MAGAZYN_DOCELOWY")]
	public string TargetWarehouse;

	/// <summary>
	/// Kept as a string, so an amount written in any format passes through reading without a
	/// numeric check.
	/// </summary>
	[XmlElement("KWOTA_RAZEM")]
	public string TotalAmount;

	[XmlElement("WALUTA")]
	public string Currency;

	[XmlElement("KURS_WALUTY")]
	public string ExchangeRate;

	[XmlElement("NOTOWANIE_WALUTY_ILE")]
	public decimal RateUnits;

	[XmlElement("NOTOWANIE_WALUTY_ZA_ILE")]
	public decimal RateAgainst;

	[XmlElement("DATA_KURSU")]
	public string RateDate;

	[XmlElement("KWOTA_RAZEM_PLN")]
	public decimal TotalAmountPln;

	[XmlElement("KONTROLA_SUMY")]
	public string ControlSum;

	public List<POZYCJA> Items;

	[XmlElement("GENERACJA_PLATNOSCI")]
	public string PaymentGeneration;

	[XmlElement("FORMA_PLATNOSCI")]
	public string PaymentForm;

	[XmlElement("FORMA_PLATNOSCI_ID")]
	public string PaymentFormId;

	[XmlElement("TERMIN")]
	public string Term;

	public List<PLATNOSC> Payments;
}

/// <summary>
/// One VAT category definition, with rate, status, ledger-book column, flat-rate column, budget and
/// debit and credit accounts.
/// </summary>
internal sealed class VatCategory
{
	[XmlElement("ID_ZRODLA")]
	private string SourceId;

	[XmlElement("KOD_OGOLNY")]
	private string GeneralCode;

	[XmlElement("KOD")]
	private string Code;

	[XmlElement("KOD_OGOLNY")]
	private string GeneralCodeRepeated;

	[XmlElement("POZIOM")]
	private string Level;

	[XmlElement("TYP")]
	private string Type;

	[XmlElement("OPIS")]
	private string Description;

	/// <summary>
	/// The VAT rate is an int, so fractional rates cannot be held in this field.
	/// </summary>
	[XmlElement("STAWKA_VAT")]
	private int VatRate;

	[XmlElement("STATUS_VAT")]
	private string VatStatus;

	[XmlElement("KOLUMNA_KPR")]
	private string KprColumn;

	[XmlElement("KOLUMNA_RYCZALT")]
	private decimal FlatRateColumn;

	[XmlElement("ODLICZENIA_VAT")]
	private string VatDeductions;

	[XmlElement("RODZAJ_ZAKUPU")]
	private string PurchaseKind;

	[XmlElement("FISKALNA")]
	private string Fiscal;

	[XmlElement("DETAL")]
	private string Retail;

	[XmlElement("BUDZET")]
	private decimal Budget;

	[XmlElement("NIEAKTYWNA")]
	private string Inactive;

	[XmlElement("ELIXIRO1")]
	private string Elixir1;

	[XmlElement("ELIXIRO2")]
	private string Elixir2;

	[XmlElement("ELIXIRO3")]
	private string Elixir3;

	[XmlElement("ELIXIRO4")]
	private string Elixir4;

	[XmlElement("KONTOWN")]
	private string DebitAccount;

	[XmlElement("KONTOMA")]
	private string CreditAccount;
}

internal sealed class ResourceLinkBatch : CLBazowa
{
	private List<ResourceLink> Links;
}

/// <summary>
/// One currency rate quote; RateUnits is an int here, while LedgerEntry and the document types hold
/// the same element as decimal.
/// </summary>
internal sealed class CurrencyRate
{
	[XmlElement("WALUTA")]
	public string Currency;

	[XmlElement("KURS_WALUTY")]
	public string ExchangeRate;

	[XmlElement("DATA")]
	public string Date;

	[XmlElement("NOTOWANIE_WALUTY_ILE")]
	public int RateUnits;

	[XmlElement("NOTOWANIE_WALUTY_ZA_ILE")]
	public string RateAgainst;
}

/// <summary>
/// A cash-book line with its category, amounts, debit and credit accounts and currency quote; the
/// suffix 2 fields carry a second category and description alongside the first.
/// </summary>
internal sealed class CashBookEntry
{
	[XmlElement("KATEGORIA_KD")]
	public string CategoryKd;

	[XmlElement("KATEGORIA_ID_KD")]
	public string CategoryIdKd;

	/// <summary>
	/// AmountKd and AmountKdSys are both read as given; no conversion between them is done here.
	/// </summary>
	[XmlElement("KWOTA_KD")]
	public decimal AmountKd;

	[XmlElement("KWOTA_KD_SYS")]
	public decimal AmountKdSys;

	[XmlElement("KONTO_WN")]
	public string DebitAccount;

	[XmlElement("KONTO_MA")]
	public string CreditAccount;

	[XmlElement("WALUTA_KD")]
	public string CurrencyKd;

	[XmlElement("KURS_NUMER_KD")]
	public string RateNumberKd;

	[XmlElement("NOTOWANIE_WALUTY_ILE_KD")]
	public decimal RateUnitsKd;

	[XmlElement("NOTOWANIE_WALUTY_ZA_ILE_KD")]
	public string RateAgainstKd;

	[XmlElement("DATA_KURSU_KD")]
	public string RateDateKd;

	[XmlElement("OPIS_KD")]
	public string DescriptionKd;

	[XmlElement("KATEGORIA_KD_2")]
	public string Category2;

	[XmlElement("KATEGORIA_ID_KD_2")]
	public string CategoryId2;

	[XmlElement("OPIS_KD_2")]
	public string Description2;
}

internal sealed class CurrencyRateBatch : CLBazowa
{
	private List<CurrencyRate> Rates;
}

/// <summary>
/// Links a left and a right document by number, type and row id, with the amount that ties them,
/// and carries one shared document date.
/// </summary>
internal sealed class DocumentLink
{
	[XmlElement("ID_ZRODLA")]
	public string SourceId;

	[XmlElement("NUMER_LEWEGO_DOKUMENTU")]
	public string LeftNumber;

	[XmlElement("NUMER_PRAWEGO_DOKUMENTU")]
	public string RightNumber;

	[XmlElement("DATA_DOKUMENTU")]
	public string DocumentDate;

	[XmlElement("TYP_LEWEGO_DOKUMENTU")]
	public string LeftType;

	[XmlElement("ROWID_LEWEGO")]
	public string LeftRowId;

	[XmlElement("TYP_PRAWEGO_DOKUMENTU")]
	public string RightType;

	[XmlElement("ROWID_PRAWEGO")]
	public string RightRowId;

	/// <summary>
	/// Decimal, so a missing element reads as 0 and non-numeric text fails deserialization.
	/// </summary>
	[XmlElement("KWOTA")]
	public decimal Amount;
}

internal sealed class CurrencyAccount
{
	[XmlElement("RACHUNEK_WAL")]
	private string Account;

	[XmlElement("RACHUNEK_WAL_ID")]
	private string AccountId;
}

internal sealed class CountryEntry
{
	[XmlElement("SYMBOL")]
	public string Symbol;

	[XmlElement("NAZWA")]
	public string Name;

	[XmlElement("KRAJ")]
	public string Country;

	[XmlElement("SLOWNIE1")]
	public string Spelled1;

	[XmlElement("SLOWNIE2")]
	public string Spelled2;

	[XmlElement("NIEAKTUALIZOWANA")]
	public string Unupdated;
}

/// <summary>
/// Export document whose number text is built by ZwrocNumer; it cannot produce a header line.
/// </summary>
internal sealed class DocumentNumberExport : CLEksportDokument
{
	public DocumentNumberExport()
	{
		// The kind string is fetched from the message catalog by numeric key, so it changes only
		// with the catalog entry.
		_rodzaj = StringLookup.mx(-967957805);
	}

	/// <summary>
	/// Starts from a catalog prefix and tries two patterns on Numer; the first pattern that matches
	/// picks the format, and both formats take group 1 as an integer and group 2 as text.
	/// </summary>
	public override string ZwrocNumer()
	{
		string wynik = StringLookup.mx(-967966274);
		// Both patterns are compiled again on every call, and both matches run before either
		// result is checked.
		Match pierwszy = new Regex(StringLookup.mx(-967966300)).Match(Numer);
		Match drugi = new Regex(StringLookup.mx(-967966330)).Match(Numer);
		// The first pattern wins whenever both match, so reordering these branches can change the
		// output for numbers that fit both.
		if (pierwszy.Success)
		{
			// Group 1 goes through int.Parse, so leading zeros are dropped before formatting: a
			// captured 0042 becomes 42 and the format string alone decides any padding. Digits
			// beyond the int range throw OverflowException instead of CLEksportException.
			wynik += string.Format(StringLookup.mx(-967966214), int.Parse(pierwszy.Groups[1].Value), pierwszy.Groups[2].Value);
		}
		else if (drugi.Success)
		{
			wynik += string.Format(StringLookup.mx(-967966253), int.Parse(drugi.Groups[1].Value), drugi.Groups[2].Value);
		}
		else
		{
			// A number that fits neither pattern stops the export with the number itself in the
			// message, rather than returning partial text.
			throw new CLEksportException(string.Format(StringLookup.mx(-967966258), Numer));
		}
		return wynik;
	}

	/// <summary>
	/// Throws on every call, so callers must not ask this document type for a header line.
	/// </summary>
	public override string ZwrocLinieNaglowka()
	{
		throw new CLEksportException(StringLookup.mx(-967966353));
	}

	/// <summary>
	/// Builds a new instance through the parameterless constructor instead of copying this object's
	/// fields.
	/// </summary>
	public override CLEksportDokument Clone()
	{
		return new DocumentNumberExport();
	}
}

internal sealed class DocumentLinkBatch : CLBazowa
{
	public List<DocumentLink> Links;
}

/// <summary>
/// Works the same way as DocumentNumberExport, with its own kind, prefix, patterns and error text;
/// the two output formats and the header error message use the same catalog keys in both classes.
/// </summary>
internal sealed class InvoiceNumberExport : CLEksportDokument
{
	public InvoiceNumberExport()
	{
		_rodzaj = StringLookup.mx(-967952965);
	}

	public override string ZwrocNumer()
	{
		string wynik = StringLookup.mx(-967966396);
		// As in DocumentNumberExport, this pattern is tried first and takes priority over the
		// second when both match.
		Match pierwszy = new Regex(StringLookup.mx(-967966390)).Match(Numer);
		Match drugi = new Regex(StringLookup.mx(-967966548)).Match(Numer);
		if (pierwszy.Success)
		{
			wynik += string.Format(StringLookup.mx(-967966214), int.Parse(pierwszy.Groups[1].Value), pierwszy.Groups[2].Value);
		}
		else if (drugi.Success)
		{
			wynik += string.Format(StringLookup.mx(-967966253), int.Parse(drugi.Groups[1].Value), drugi.Groups[2].Value);
		}
		else
		{
			// Raised when Numer matches neither pattern; its message text comes from a different
			// catalog key than DocumentNumberExport's.
			throw new CLEksportException(string.Format(StringLookup.mx(-967966592), Numer));
		}
		return wynik;
	}

	public override string ZwrocLinieNaglowka()
	{
		throw new CLEksportException(StringLookup.mx(-967966353));
	}

	public override CLEksportDokument Clone()
	{
		return new InvoiceNumberExport();
	}
}

/// <summary>
/// One bank account record with opening and closing dates, document symbol and numbering, holding
/// its ledger entries in Entries.
/// </summary>
internal sealed class BankAccountRecord : CLBazowa
{
	[XmlElement("ID_ZRODLA")]
	public string SourceId;

	[XmlElement("RACHUNEK")]
	public string Account;

	[XmlElement("RACHUNEK_ID")]
	public string AccountId;

	[XmlElement("DATA_OTWARCIA")]
	public string OpenDate;

	[XmlElement("DATA_ZAMKNIECIA")]
	public string CloseDate;

	[XmlElement("SYMBOL_DOKUMENTU")]
	public string DocumentSymbol;

	[XmlElement("SYMBOL_DOKUMENTU_ID")]
	public string DocumentSymbolId;

	[XmlElement("NUMER")]
	public string Number;

	/// <summary>
	/// Defaults to 0 when the element is missing, since it is an int.
	/// </summary>
	[XmlElement("NUMERATOR_NUMER_NR")]
	public int NumeratorNumber;

	[XmlElement("NUMER_OBCY")]
	public string ForeignNumber;

	/// <summary>
	/// The statement lines of this record, serialized as an Entries element holding LedgerEntry
	/// elements.
	/// </summary>
	public List<LedgerEntry> Entries;
}

internal sealed class CountryEntryBatch : CLBazowa
{
	private List<CountryEntry> Countries;
}

/// <summary>
/// Holds P/Invoke declarations for the Windows shell and Remote Desktop session APIs.
/// </summary>
internal sealed class NativeMethods
{
	/// <summary>
	/// fileInfoSize should be the marshalled size of SHFILEINFO, and what the returned IntPtr means
	/// depends on the flags passed.
	/// </summary>
	[DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
	public static extern IntPtr SHGetFileInfo(string path, uint fileAttributes, ref SHFILEINFO fileInfo, uint fileInfoSize, uint flags);

	/// <summary>
	/// On success the buffer is allocated by the WTS API and is released with WTSFreeMemory;
	/// bytesReturned gives its length.
	/// </summary>
	[DllImport("Wtsapi32.dll", EntryPoint = "WTSQuerySessionInformation")]
	public static extern bool WTSQuerySessionInformation(IntPtr server, int sessionId, ShellFolderId infoClass, out IntPtr buffer, out uint bytesReturned);
}
