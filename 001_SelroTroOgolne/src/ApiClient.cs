/*
 * Fetches company data for a NIP from a web service and hands the result to caller-supplied
 * callbacks. Both entry points build the URL as the base address plus "firm/GetFirmBirByNip/" plus
 * the NIP and send an Authorization header; both values come from CLOgolne. They then deserialize
 * the JSON body into FirmBir and call the success callback before checking for a null result.
 * GetFirmRequest runs the work inside a task, serializes requests through a static lock, and turns
 * every failure into an error string for the error callback. GetFirmRequestAsync runs on the
 * calling thread and calls the error callback directly.
 */
using SelroTro.Ogolne.ClientAPI.Domain;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace SelroTro.Ogolne
{
    public class ApiClient
    {
        /// <summary>
        /// Static, so the lock in UruchomZapytanie serializes requests across every ApiClient
        /// instance.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// The success callback can receive null when the body deserializes to nothing.
        /// </summary>
        public delegate void CallBackRequest(FirmBir firmBir);
        public delegate void CallBackRequestError(string blad);
        /// <summary>
        /// Set from each GetFirmRequest task's result and read back straight after to decide
        /// whether the error callback runs.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// The callbacks run inside the returned task, so they may execute off the caller's thread.
        /// </summary>
        public Task GetFirmRequest(string nip, CallBackRequest requestCompleted, CallBackRequestError reqError)
        {
            return Task.Factory.StartNew(() =>
            {
                // A null or whitespace result means success, and any other string is the error
                // text.
                string errorPodczasPobierania = UruchomZapytanie(nip, CLOgolne.PelledorAdres1, requestCompleted);

                if (!string.IsNullOrWhiteSpace(errorPodczasPobierania))
                {
                    _errorMessage = errorPodczasPobierania;
                }

                if (string.IsNullOrWhiteSpace(errorPodczasPobierania))
                {
                    _errorMessage = null;
                }

                // The error callback fires only for a non-blank message.
                if (!string.IsNullOrWhiteSpace(_errorMessage))
                    reqError(_errorMessage);
            });
        }

        private string UruchomZapytanie(string nip, string adres, CallBackRequest requestCompleted)
        {
            // The lock is held for the whole round trip, so concurrent GetFirmRequest calls run
            // one after another.
            lock (locker)
            {
                var request = WebRequest.Create(adres + "firm/GetFirmBirByNip/" + nip);

                request.Headers.Add("Authorization", CLOgolne.PelledorHaslo);

                try
                {
                    WebResponse response = request.GetResponse();

                    var httpResponse = (HttpWebResponse)response;

                    if (httpResponse.StatusCode != HttpStatusCode.OK)
                        return string.Format("Błąd usługi pobierania danych z publicznej bazy {0}", httpResponse.StatusCode);

                    using (Stream dataStream = response.GetResponseStream())
                    {
                        StreamReader reader = new StreamReader(dataStream);
                        string jsonString = reader.ReadToEnd();
                        reader.Close();

                        // A body of "null" deserializes to null, and requestCompleted still
                        // receives it before the null check below turns it into the not-found
                        // message.
                        var firmBir = JsonConvert.DeserializeObject<FirmBir>(jsonString);

                        requestCompleted(firmBir);

                        if (firmBir == null)
                            return "Nie znaleziono kontrahenta o podanym numerze NIP.";
                    }
                    return null;
                }
                catch (Exception wyjatek)
                {
                    // Any exception becomes returned text, including one thrown by
                    // requestCompleted inside the try, so GetFirmRequest reports it through the
                    // error callback rather than faulting the task.
                    return "Wyjątek podczas pobierania danych " + wyjatek.Message;
                }
            }
        }

        /// <summary>
        /// Runs the request synchronously on the calling thread, without the static lock, and
        /// reports errors straight to reqError.
        /// </summary>
        public void GetFirmRequestAsync(string nip, CallBackRequest requestCompleted, CallBackRequestError reqError)
        {
            GetCompanyData(nip, CLOgolne.PelledorAdres1, requestCompleted, reqError);
        }

        private void GetCompanyData(string nip, string adres, CallBackRequest requestCompleted, CallBackRequestError reqError)
        {
            var request = WebRequest.Create(adres + "firm/GetFirmBirByNip/" + nip);
            request.Headers.Add("Authorization", CLOgolne.PelledorHaslo);

            try
            {
                WebResponse response = request.GetResponse();

                var httpResponse = (HttpWebResponse)response;

                if (httpResponse.StatusCode != HttpStatusCode.OK)
                    reqError(string.Format("Błąd usługi pobierania danych z publicznej bazy {0}", httpResponse.StatusCode));

                using (Stream dataStream = response.GetResponseStream())
                {
                    StreamReader reader = new StreamReader(dataStream);
                    string jsonString = reader.ReadToEnd();
                    reader.Close();

                    var firmBir = JsonConvert.DeserializeObject<FirmBir>(jsonString);

                    requestCompleted(firmBir);

                    // For a null result both callbacks are called: requestCompleted with null,
                    // then reqError.
                    if (firmBir == null)
                        reqError("Nie znaleziono kontrahenta o podanym numerze NIP.");
                }

            }
            catch (Exception)
            {
                // Exception details are dropped here, and an exception thrown by either callback
                // inside the try also lands in this handler.
                reqError("Błąd podczas pobierania danych");
            }
        }
    }
}
