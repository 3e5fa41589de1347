/*
 * Holds an external server's type, name and host and serializes them as one package segment. Read
 * must consume fields in the same order Write emits them: server type, name, host.
 */
namespace BPM {
public class _ExtServer: BPMObject
{
	protected string			_host;
	protected string			_name;
	protected ServerType	_serverType;

	public override void Read(Package pkg) {			
		Segment s = pkg.ReadSegment();
		s.Read(ref _serverType);
		s.Read(ref _name);
		s.Read(ref _host);
	}

	public override void Write(Package pkg) {		
		pkg.BeginSegment();
		pkg.WriteIEnum(_serverType);
		pkg.Write(_name);
		pkg.Write(_host);
		pkg.EndSegment();
	}

	public string Host {
		get	{
			return _host;
		}
		set	{
			_host = value;
		}
	}
	
	public virtual bool IsValid {
		get	{
			return NameChecker.IsValidObjectName(_name);
		}
	}

	public virtual string Name {
		get	{
			string name;
			// Local servers report a fixed resource string instead of the stored name. IsValid
			// still checks the stored _name.
			if (_serverType != ServerType.Local) {
				name = _name;
			} else {
				name = Rstrings._LOCAL_INFSERVER;
			}
			return name;
		}
		set	{
			_name = value;
		}
	}

	public ServerType ServerType {
		get	{
			return _serverType;
		}
		set	{
			_serverType = value;
		}
	}
}

}
