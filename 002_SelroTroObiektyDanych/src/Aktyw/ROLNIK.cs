/*
 * Empty class whose only member is a parameterless constructor.
 */
using System.Xml.Serialization;
namespace SelroTro.ObiektyDanych.Aktyw
{
	public class ROLNIK
	{
		public ROLNIK()
		{
		}
	}
}
