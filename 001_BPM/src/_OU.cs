/*
 * Abstract organizational-unit record with named fields plus a hashtable of extended attributes,
 * serialized as one package segment. Read consumes fields in exactly Write's order: full name,
 * name, level, RSID, SID, attribute count, the key/object pairs, then code. The attribute members
 * assume _values has already been assigned.
 */
namespace BPM {
using System;
using System.Collections;

public abstract class _OU: BPMObject
{
	protected string _rsid;
	protected string _sid;
	private string _code;
	private string _fullName;
	private string _name;
	private string _ouLevel;

	protected Hashtable _values;

	public string Code {
		get {
			return _code;
		}
		set {
			_code = value;
		}
	}

	public ICollection ExtAttrNames {
		get {
			return _values.Keys;
		}
	}
	
	public string FriendFullName {
		get {
			return FullName;
		}
	}

	public string FullName {
		get {
			return _fullName;
		}
		set {
			_fullName = value;
		}
	}

	public object this[string index] {
		get {
			return (_values[index]);
		}
		set {
			_values[index] = value;
		}
	}
	
	public string Name {
		get {
			return _name;
		}
		set	{
			_name = value;
		}
	}
	
	public string NameSpace {
		get	{
			return Namespace.NamespaceFromFullPath(FullName);
		}
	}
	
	public string OULevel {
		get {
			return _ouLevel;
		}
		set {
			_ouLevel = value;
		}
	}

	public string RSID {
		get {
			return _rsid;
		}
		set {
			_rsid = value;
		}
	}
	public string SID {
		get {
			return _sid;
		}
		set {
			_sid = value;
		}
	}
	/// <summary>
	/// Hashtable.Add throws ArgumentException on a duplicate key, whereas the indexer setter
	/// overwrites the existing value.
	/// </summary>
	public virtual void Add(string key, object value) {
		_values.Add(key, value);
	}

	public void ClearExtAttr() {
		_values.Clear();
	}

	/// <summary>
	/// RSID and SID are not copied. Attribute values are passed by reference through the virtual
	/// Add, so overrides of Add also run during a copy.
	/// </summary>
	public void CopyFrom(_OU ou) {
		Name = ou.Name;
		FullName = ou.FullName;
		OULevel = ou.OULevel;
		Code = ou.Code;
		_values.Clear();

		// copy the hash table
		foreach (DictionaryEntry  de in ou._values)	{
			Add(de.Key as string, de.Value);
		}
	}

	public override void Read(Package pkg) {
		int count = 0;
		
		Segment s = pkg.ReadSegment();

		s.Read(ref _fullName);
		s.Read(ref _name);
		s.Read(ref _ouLevel);
		s.Read(ref _rsid);
		s.Read(ref _sid);
		s.Read(ref count);
		// Clearing first means a second Read replaces attributes rather than merging them. A count
		// of zero leaves the table empty.
		_values.Clear();
		
		for (int i = 0; i < count; i++)	{
			string key = String.Empty;
			object value = null;
			s.Read(ref key);
			s.ReadObject(ref value);
			_values.Add(key, value);
		}

		s.Read(ref _code);
	}

	public override string ToString() {
		return Name;
	}

	public override void Write(Package pkg) {
		pkg.BeginSegment();

		pkg.Write(FullName);
		pkg.Write(Name);
		pkg.Write(OULevel);
		pkg.Write(RSID);
		pkg.Write(SID);
		// The count precedes the pairs so Read knows how many key/object pairs to consume before
		// reading Code.
		pkg.Write(_values.Count);
		
		foreach (DictionaryEntry  de in _values) {
			pkg.Write(de.Key as string);
			pkg.WriteObject(de.Value);
		}

		pkg.Write(Code);

		pkg.EndSegment();
	}
}

}
