/*
 * Export version numbers one to seven, as consecutive enum values.
 */
using System;

namespace SelroTro.Ogolne.Integracje.Accounting.Xpertis;

[Flags]
public enum XpertisExportVersion
{
    VER_1 = 0x0001,
    VER_2 = 0x0002,
    VER_3 = 0x0003,
    VER_4 = 0x0004,
    VER_5 = 0x0005,
    VER_6 = 0x0006,
    VER_7 = 0x0007
}
