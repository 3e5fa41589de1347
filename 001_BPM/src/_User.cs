/*
 * Holds a user account's profile (identity, logon details, HR and contact data) plus a hashtable
 * of named extension attributes, and serializes all of it to and from a Package as one segment.
 * Write and Read process the fields in the same fixed order, with the extension attributes as a
 * count followed by key/value pairs and the disabled flag last, so any change to one method must
 * be mirrored in the other. CopyFrom merges another user's profile into this one.
 */
using System;


using System.Security.Cryptography;

using System.Collections;



namespace BPM
{
	public abstract class _User:BPMObject
	{
		public virtual string NameSpace{set{_nameSpace = value;}get{return _nameSpace;}}

		public string Account{set{_account = value;}get{return _account;}}

		public virtual string Password{set{_password = value;}get{return _password;}}

		public virtual string LogonProviderName{set{_logonProviderName = value;}get{return _logonProviderName;}}

		public string DisplayName{set{_displayName = value;}get{return _displayName;}}

		public string Description{set{_description = value;}get{return _description;}}

		public Sex Sex{set{_sex = value;}get{return _sex;}}

		public System.DateTime Birthday{set{_birthday = value;}get{return _birthday;}}

		public string HRID{set{_hrid = value;}get{return _hrid;}}

		public System.DateTime DateHired{set{_dateHired = value;}get{return _dateHired;}}

		public string Office{set{_office = value;}get{return _office;}}

		public string CostCenter{set{_costCenter = value;}get{return _costCenter;}}

		public string OfficePhone{set{_officePhone = value;}get{return _officePhone;}}

		public string HomePhone{set{_homePhone = value;}get{return _homePhone;}}

		public string Mobile{set{_mobile = value;}get{return _mobile;}}

		public string EMail{set{_email = value;}get{return _email;}}

		public string WWWHomePage{set{_wwwHomePage = value;}get{return _wwwHomePage;}}

		public string SID{set{_sid = value;}get{return _sid;}}

		public bool Disabled{set{_disabled = value;}get{return _disabled;}}

		public Hashtable ExtAttributes{get{return _values;}}

		public ICollection ExtAttrNames{get{return _values.Keys;}}

		/// <summary>
		/// Example: Account "jdoe" with DisplayName "John" gives "jdoe[John]"; an empty or null
		/// DisplayName gives just "jdoe".
		/// </summary>
		public string FriendlyName{get{string fullName = Account; if(!string.IsNullOrEmpty(DisplayName)) fullName = Account + "[" + DisplayName + "]"; return fullName;}}

		/// <summary>
		/// The keys "fullname" and "displayname" are matched case-insensitively and return Account
		/// and DisplayName; any other key is looked up in the extension attributes exactly as
		/// given, yielding null when absent. The setter stores into the extension attributes under
		/// the key as passed, overwriting any existing value.
		/// </summary>
		public object this[string index]{get{switch(index.ToLower()){case "fullname":return Account; case "displayname":return DisplayName;} return _values[index];} set{index.ToLower(); _values[index] = value;}}

		/// <summary>
		/// Hashtable.Add throws on a key that is already present, unlike the indexer setter, which
		/// overwrites.
		/// </summary>
		public virtual void Add(string key, object value){_values.Add(key, value);}

		public void ClearExtAttr(){_values.Clear();}

		/// <summary>
		/// Namespace and password are assigned to the fields directly, bypassing the virtual
		/// setters, while the other values go through their properties.
		/// </summary>
		public void CopyFrom(_User user)
		{
_nameSpace = user.NameSpace;
Account = user.Account;
_password = user.Password;
LogonProviderName = user.LogonProviderName;
DisplayName = user.DisplayName;
Description = user.Description;
Sex = user.Sex;
Birthday = user.Birthday;
HRID = user.HRID;
DateHired = user.DateHired;
Office = user.Office;
CostCenter = user.CostCenter;
OfficePhone = user.OfficePhone;
HomePhone = user.HomePhone;
Mobile = user.Mobile;
EMail = user.EMail;
WWWHomePage = user.WWWHomePage;
// Each key is removed before Add so a key already present here is replaced rather than making Add
// throw; keys found only on this user are kept.
foreach(string key in user.ExtAttributes.Keys)
{
_values.Remove(key);
this.Add(key, user.ExtAttributes[key]);
}
Disabled = user.Disabled;

			}

		public bool ExistExtAttr(string key)
		{
			return _values.ContainsKey(key);

			}

		/// <summary>
		/// The read order must match Write exactly.
		/// </summary>
		public override void Read(Package pkg)
		{
Segment segment = pkg.ReadSegment();
segment.Read(ref _nameSpace);
segment.Read(ref _logonProviderName);
segment.Read(ref _password);
segment.Read(ref _account);
segment.Read(ref _displayName);
segment.Read(ref _description);
segment.Read(ref _sex);
segment.Read(ref _birthday);
segment.Read(ref _hrid);
segment.Read(ref _dateHired);
segment.Read(ref _office);
segment.Read(ref _costCenter);
segment.Read(ref _officePhone);
segment.Read(ref _homePhone);
segment.Read(ref _mobile);
segment.Read(ref _email);
segment.Read(ref _wwwHomePage);
segment.Read(ref _sid);
int index = 0;
int count = 0;
segment.Read(ref count);
// Clearing first makes the stream the only source of extension attributes; a key repeated in the
// stream would make Add throw.
_values.Clear();
while(index < count)
{
string key = string.Empty;
object value = null;
segment.Read(ref key);
segment.ReadObject(ref value);
_values.Add(key, value);
index++;
}
segment.Read(ref _disabled);
			}

		public override string ToString()
		{
// Unlike FriendlyName, brackets are always added, so an empty DisplayName yields "jdoe[]".
return Account + "[" + DisplayName + "]";
}

		public override void Write(Package pkg)
		{
pkg.BeginSegment();
pkg.Write(_nameSpace);
pkg.Write(_logonProviderName);
pkg.Write(_password);
pkg.Write(_account);
pkg.Write(_displayName);
pkg.Write(_description);
pkg.WriteIEnum((Enum)_sex);
pkg.Write(_birthday);
pkg.Write(_hrid);
pkg.Write(_dateHired);
pkg.Write(_office);
pkg.Write(_costCenter);
pkg.Write(_officePhone);
pkg.Write(_homePhone);
pkg.Write(_mobile);
pkg.Write(_email);
pkg.Write(_wwwHomePage);
pkg.Write(_sid);
// The count is written before the pairs so Read knows how many key/value pairs follow.
pkg.Write(_values.Count);
foreach(DictionaryEntry de in _values)
{
pkg.Write(de.Key as string);
pkg.WriteObject(de.Value);
}
pkg.Write(_disabled);
pkg.EndSegment();
}

		protected string _nameSpace;

		private string _account;

		private string _password;

		private string _logonProviderName;

		private string _displayName;

		private string _description;

		private Sex _sex;

		private System.DateTime _birthday;

		private string _hrid;

		private System.DateTime _dateHired;

		private string _office;

		private string _costCenter;

		public string _officePhone;

		public string _homePhone;

		public string _mobile;

		public string _email;

		public string _wwwHomePage;

		protected string _sid;

		private bool _disabled;

		protected System.Collections.Hashtable _values;
	}

}
