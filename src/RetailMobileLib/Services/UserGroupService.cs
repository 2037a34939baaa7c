/*
 * Request and response message types for saving, deleting and finding user groups, and for a
 * permission-override check. Each request derives from TransactionRequest parameterised by its
 * matching response type, which ties the two together. Responses derive from TransactionResponse
 * and add only the data fields shown here.
 */
using System.Collections.Generic;

namespace RetailMobileLib.Services
{
    public class UserGroupSaveRequest : TransactionRequest<UserGroupSaveResponse>
    {
        // Fields
        private UserGroup _userGroup;
        // Properties
        public UserGroup UserGroup
        {
            // The same group object is passed through unchanged; the setter stores the reference
            // without copying it.
            get { return this._userGroup; }
            set { this._userGroup = value; }
        }
    }

    public class UserGroupSaveResponse : TransactionResponse
    {
        // Fields
        private UserGroup _userGroup;
        // Properties
        public UserGroup UserGroup
        {
            get { return this._userGroup; }
            set { this._userGroup = value; }
        }
    }

    public class UserGroupDeleteResponse : TransactionResponse
    {
    }

    public class UserGroupOverridePermissionResponse : TransactionResponse
    {
        bool _canOverridePermission;
        public bool CanOverridePermission
        {
            get { return this._canOverridePermission; }
            set { this._canOverridePermission = value; }
        }
    }

    public class UserGroupFindRequest : TransactionRequest<UserGroupFindResponse>
    {
        // Fields
        private string _searchString;
        private int? _offset;
        private int? _limit;

        // Properties
        public string StartsWith
        {
            // StartsWith reads and writes the _searchString field; the names differ but hold the
            // same value.
            get { return this._searchString; }
            set { this._searchString = value; }
        }

        /// <summary>
        /// Offset and Limit are nullable, so a request can leave either one unset (null), which is
        /// distinct from setting it to zero.
        /// </summary>
        public int? Offset
        {
            get { return this._offset; }
            set { this._offset = value; }
        }

        public int? Limit
        {
            get { return this._limit; }
            set { this._limit = value; }
        }
    }

    public class UserGroupFindResponse : TransactionResponse
    {
        private List<UserGroup> _userGroups;
        public List<UserGroup> UserGroups
        {
            get { return this._userGroups; }
            set { this._userGroups = value; }
        }

        public UserGroupFindResponse()
            : base()
        {
            // Starts with an empty list, so a response that finds no groups holds zero entries
            // rather than a null list, unless a caller later assigns null.
            this.UserGroups = new List<UserGroup>();
        }
    }
}
