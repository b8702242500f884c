/*
 * Bit flags for export areas that can be combined; for example, Purchase | Sales yields 0x3.
 */
using System;
using SelroTro.Ogolne.FeatureSwitch;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis;

[Flags]
public enum XpertisExportType
{
    None = 0x0,
    Purchase = 0x1,
    Sales = 0x2,
    CashRegistry = 0x4

}
