/*
 * Caches branch lists in one static instance, built lazily from UserService for a given user or,
 * when none is passed, for User.CurrentUser. The instance holds three dictionaries keyed by branch
 * id: short names, short names only for branches whose permission is not "0", and the full CLFilia
 * objects. The list of all branches is loaded separately and reloaded on each call that asks for
 * it. A refresh rebuilds the whole instance. Callers receive the cached dictionaries themselves,
 * so changes they make stay visible until the next rebuild.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLListaFilii
    {
        private CLListaFilii( User uzyt )
        {
            if ( uzyt == null )
                uzyt = User.CurrentUser;

            _SlownikFilii = new Dictionary<int, string>();
            _SlownikFiliiMagazyny = new Dictionary<int, string>();
            _SlownikFiliaClass = new Dictionary<int, CLFilia>();

            UserService inne = new UserService();
            // Which branches come back depends on the user's id and admin flag, both of which are
            // passed to the service.
            DataTable dt = inne.ZwrocFilieDlaUzytkownika( uzyt.Uzyt_id, uzyt.Admin );
            foreach ( DataRow dr in dt.Rows )
            {
                CLFilia fr = new CLFilia( dr, uzyt.Admin );
                // A repeated branch id overwrites the earlier entry, so the last row wins.
                _SlownikFilii[ fr.FiliaId ] = fr.Skrot;
                _SlownikFiliaClass[ fr.FiliaId ] = fr;
                // Branches with permission "0" stay in the other two dictionaries but are left out
                // of this one.
                if(fr.Uprawnienie != "0")
                    _SlownikFiliiMagazyny[ fr.FiliaId ] = fr.Skrot;
            }
        }

        private static CLListaFilii _LF = null;
        
        private Dictionary<int, string> _SlownikFilii;
        private Dictionary<int, string> _SlownikFiliiMagazyny;
        private Dictionary<int, CLFilia> _SlownikFiliaClass;

        private Dictionary<int, CLFilia> _SlownikFiliaWszystkie;
        private void WypelnijFilieWszystkie()
        {
            // Replaces the dictionary on each call, so references handed out earlier keep the old
            // contents.
            _SlownikFiliaWszystkie = new Dictionary<int, CLFilia>();
            UserService zu = new UserService();

            DataTable dt = zu.ZwrocWszystkieFilie();
            foreach ( DataRow dr in dt.Rows )
            {
                CLFilia fr = new CLFilia( dr, false );
                _SlownikFiliaWszystkie[ fr.FiliaId ] = fr;
            }
        }

        public static Dictionary<int, string> ZwrocSlownikIdSkrot()
        {
            if ( _LF == null )
                _LF = new CLListaFilii( null );

            // Never refreshes; the first build stays until another method rebuilds the instance.
            return _LF._SlownikFilii;
        }
        public static Dictionary<int, string> ZwrocFilieDlaUzytkownika( bool odswiez )
        {
            if ( _LF == null )
                _LF = new CLListaFilii( null );
            else if ( odswiez )
                _LF = new CLListaFilii( null );

            return _LF._SlownikFiliiMagazyny;
        }
        public static Dictionary<int, CLFilia> ZwrocSlownikIdFilia( bool odswiez = false )
        {
            if ( _LF == null )
                _LF = new CLListaFilii( null );
            else if ( odswiez )
                _LF = new CLListaFilii(null);

            return _LF._SlownikFiliaClass;
        }
        /// <summary>
        /// The user is used only when the instance is built. With an existing cache and odswiez
        /// false, it is ignored and the branches of whichever user built the cache are returned.
        /// </summary>
        public static Dictionary<int, CLFilia> ZwrocSlownikIdFilia( bool odswiez, User uzyt )
        {
            if ( _LF == null )
                _LF = new CLListaFilii( uzyt );
            else if ( odswiez )
                _LF = new CLListaFilii( uzyt );

            return _LF._SlownikFiliaClass;
        }
        public static Dictionary<int, CLFilia> ZwrocWszystkieFilie()
        {
            if ( _LF == null )
                _LF = new CLListaFilii( null );

            _LF.WypelnijFilieWszystkie();
            return _LF._SlownikFiliaWszystkie;
        }

        public static Dictionary<int, CLFilia> ZwrocWszystkieFilieMagazyny()
        {
            if ( _LF == null )
                _LF = new CLListaFilii( null );

            _LF.WypelnijFilieWszystkie();
            foreach ( KeyValuePair<int, CLFilia> kv in _LF._SlownikFiliaWszystkie )
            {
                CLFilia fr = kv.Value;
                fr.WypelnijMagazyny();
            }
            return _LF._SlownikFiliaWszystkie;
        }

        /// <summary>
        /// Pobiera prawo do filii usera na podstawie filii wybranej w oknie logowania dla usera.
        /// </summary>
        public static string ZwrocPrawoDoAktualnejFiliiUzytkownika()
        {
            // Throws KeyNotFoundException when the selected branch is not in the cached
            // dictionary.
            string prawo = ZwrocSlownikIdFilia( false, null )[ CLOgolne.AktualnieWybranaFilia ].Uprawnienie;
            return prawo;
        }

        public static int DajIdCentrali( bool odswiez )
        {
            // A rebuilt instance has no all-branches list yet, so the check below reloads it.
            if ( _LF == null || odswiez )
                _LF = new CLListaFilii( null );

            if ( _LF._SlownikFiliaWszystkie == null )
                _LF.WypelnijFilieWszystkie();

            foreach ( CLFilia fr in _LF._SlownikFiliaWszystkie.Values )
            {
                // Accepts both "T" and "True". The first match in dictionary order wins, and -1
                // means no head office was found.
                if ( fr.Centrala == "T" || fr.Centrala == "True" )
                    return fr.FiliaId;
            }
            return -1;
        }

        internal static Dictionary<int, string> GetFilieWithPermission( string nrFunkcji )
        {
            ZWUprawnienia uprawnienia = new ZWUprawnienia();
            // Each returned entry has the form id|permission; for example, "12|2" sets s[12] to
            // "2". A repeated id keeps the last permission, and a non-numeric id throws.
            string[] filie = uprawnienia.ZwrocFilieZUprawnieniem( User.CurrentUser.Uzyt_id, User.CurrentUser.NrProfilu, nrFunkcji, User.CurrentUser.Admin );
            Dictionary<int, string> s = new Dictionary<int, string>();

            foreach ( string f in filie )
            {
                string[] ar = f.Split( '|' );
                int filId = Convert.ToInt32( ar[0] );
                string prawo = ar[1];
                s[filId] = prawo;
            }

            return s;
        }
    }
}
