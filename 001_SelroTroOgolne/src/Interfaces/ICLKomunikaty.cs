/*
 * Two message sinks, Informacja and Blad, each taking text.
 */
namespace SelroTro.Ogolne.Interfaces;

public interface ICLKomunikaty
{
    void Informacja(string kom);

    void Blad(string kom);
}
