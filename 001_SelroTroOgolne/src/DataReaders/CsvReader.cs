using System.Collections.Generic;
using System.IO;
using System.Text;
using SelroTro.Ogolne.Converters;

namespace SelroTro.Ogolne.DataReaders
{
    /// <summary>
    /// Reads a whole file and hands the text to the model's own converter for parsing.
    /// </summary>
    public class CsvReader<T> where T : ICsvToModelConverter<T>
    {
        /// <summary>
        /// Metoda odczytuje dane z plikow csv i przypisuje je do modelu.
        /// Obslugiwany separator => ';'
        /// </summary>
        /// <param name="filePath"> sciezka do pliku csv</param>
        public IEnumerable<T> ReadFromCsvToModel(string filePath, T model)
        {
            string csvText = ReadFromCsvToString(filePath);
            return model.ParseCsvToModels(csvText);
        }

        private string ReadFromCsvToString(string filePath)
        {
            string text = "";

            // Read with the system ANSI code page, so files must use that encoding rather than
            // UTF-8.
            using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
            {
                text = sr.ReadToEnd();
            }

            return text;
        }
    }
}
