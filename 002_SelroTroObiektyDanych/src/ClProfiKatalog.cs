/*
 * Reads a product catalogue over HTTP with network credentials: article cards as JSON, thumbnails
 * and full files as images, and PDFs as streams. Each call blocks on the async HttpClient methods
 * through Result. Get, Miniatura and Pdf skip the request for ids of zero or less and return null.
 * The image methods go through Get_Image, which throws on a non-success status. Dispose releases
 * the handler and client, so instances should be disposed after use.
 */
using SelroTro.ObiektyDanych;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Drawing;

namespace SelroTro.ObiektyDanych
{
    public class ClProfiKatalog:IDisposable
    {
        private readonly string _url;
        private readonly string _login;
        private readonly string _pass;

        private readonly HttpClient _httpClient;
        private readonly HttpClientHandler _handler;

        public ClProfiKatalog(string url, string login, string pass)
        {
            // A trailing slash is stripped so that appending "/api/..." leaves exactly one slash.
            _url = url.TrimEnd('/');
            _login = login;
            _pass = pass;

            _handler = new HttpClientHandler
            {
                Credentials = new NetworkCredential(login, pass)
            };

            _httpClient = new HttpClient(_handler);            
        }        

        public CLProfiKatalogArtykul Get(int artId)
        {
            CLProfiKatalogArtykul artykul = null;

            if (artId > 0)
            {
                var resonse = _httpClient.GetAsync(_url + "/api/Katalog/Karta/" + artId).Result;
                // Any status other than 200 yields null rather than an exception.
                if (resonse != null && resonse.StatusCode == System.Net.HttpStatusCode.OK)
                {                    
                    artykul = DeserializujArtykul(resonse.Content.ReadAsStringAsync().Result);
                } 
            }          
            return artykul;
        }

        public Image Miniatura(int grafId)
        {
            Image grafika = null;
            if(grafId > 0)
            {
                grafika = Get_Image(_url + "/api/Katalog/Miniatura/" + grafId);
            }
            return grafika;
        }

        public IEnumerable<Image> Miniatury(IEnumerable<int> listaGrafId)
        {
            // ToList downloads every thumbnail at once; images that come back null are dropped,
            // and an error status throws out of the whole call.
            IEnumerable<Image> grafika = listaGrafId.Select(item => PobierzMiniature(item)).Where(item => item != null).ToList();
            return grafika;
        }

        public IDictionary<int, Image> SlownikMiniatur(IEnumerable<int> listaGrafId)
        {
            IDictionary<int, Image> slownik = new Dictionary<int, Image>();
            // Keys are the graf ids themselves, so a repeated id makes Dictionary.Add throw
            // ArgumentException.
            foreach (var item in listaGrafId)
            {
                var grafika = Get_Image(_url + "/api/Katalog/Miniatura/" + item);
                if (grafika != null)
                {
                    slownik.Add(item, grafika);
                }
            }
            return slownik;
        }

        public Image Plik(int grafId)
        {
            Image grafika = Get_Image(_url + "/api/Katalog/Plik/" + grafId);
            return grafika;
        }

        public Stream Pdf(int grafId)
        {
            Stream plik = null;

            if (grafId > 0)
            {
                var resonse = _httpClient.GetAsync(_url + "/api/Katalog/Pdf/" + grafId.ToString()).Result;
                if (resonse != null && resonse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // Returns the response body as a stream; null when the id is not positive or
                    // the status is not 200.
                    plik = resonse.Content.ReadAsStreamAsync().Result;
                }
            }
            return plik;
        }

        private CLProfiKatalogArtykul DeserializujArtykul(String json)
        {
            var serializer = new DataContractJsonSerializer(typeof(CLProfiKatalogArtykul));            
            var ms = new MemoryStream(Encoding.UTF8.GetBytes(json));
            return serializer.ReadObject(ms) as CLProfiKatalogArtykul;
        }

        private Image PobierzMiniature(int grafId)
        {
            return Get_Image(_url + "/api/Katalog/Miniatura/" + grafId);
        }

        private Image Get_Image(String url)
        {
            Image im = null;
            var response = _httpClient.GetAsync(url).Result;

            // This throws HttpRequestException for any non-2xx status, so the check below only
            // separates 200 from other success codes.
            response.EnsureSuccessStatusCode();

            if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var s = response.Content.ReadAsStreamAsync().Result;
                im = Image.FromStream(s);
            }
            return im;
        }

        public void Dispose()
        {
            if (_handler != null)
            {
                _handler.Dispose();
            }

            if (_httpClient != null)
            {
                _httpClient.Dispose();
            }
        }

        /// <summary>
        /// Keys are a running count of saved images, not graf ids: ids 7 and 9 give keys 0 and 1.
        /// Each thumbnail is stored as BMP bytes.
        /// </summary>
        public IDictionary<int, byte[]> SlownikMiniaturUrzadzenia(IEnumerable<int> listaGrafId)
        {
            IDictionary<int, byte[]> slownik = new Dictionary<int, byte[]>();
            int i = 0;
            foreach (var item in listaGrafId)
            {
                using (var grafika = Get_Image(_url + "/api/Katalog/Miniatura/" + item))
                {
                    using (var ms = new MemoryStream())
                    {
                        grafika.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        if (grafika != null)
                        {
                            slownik.Add(i, ms.ToArray());
                            i++;
                        }
                    }
                }
            }
            return slownik;
        }
    }
}
