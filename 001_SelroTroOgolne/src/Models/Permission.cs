/*
 * Permission row whose dotted Identifier is split into a tree path on first read.
 */
namespace SelroTro.Ogolne.Models
{
    public class Permission
    {
        private string[] _permissionTree;

        public int Number { get; set; }

        public string Description { get; set; }

        public string Identifier { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Split once and cached, so "Sales.Invoices.Edit" gives three parts and later Identifier
        /// changes are not reflected; a null Identifier throws.
        /// </summary>
        public string[] PermissionTree
        {
            get
            {
                return this._permissionTree
                       ?? (this._permissionTree = this.Identifier.Split('.'));
            }
        }
    }
}
