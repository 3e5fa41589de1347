/*
 * Holds two name collections, referenced assemblies and header names, and packs them into a
 * Package. Write emits an empty segment, then the assemblies, then the header. Read consumes them
 * in that same order.
 */
namespace BPM
{
	public class DotNetEnv : BPMObject, IDotNetEnvContainer
	{
		private BPMObjectNameCollection _header;

		public BPMObjectNameCollection Header
		{
			get
			{
				if (_header == null)
				{
					_header = new BPMObjectNameCollection();
				}
				return _header;
			}
			set
			{
				_header = value;
			}
		}

		private BPMObjectNameCollection _referencedAssemblies;

		public BPMObjectNameCollection ReferencedAssemblies
		{
			get
			{
				if (_referencedAssemblies == null)
				{
					_referencedAssemblies = new BPMObjectNameCollection();
				}
				return _referencedAssemblies;
			}
			set
			{
				_referencedAssemblies = value;
			}
		}

		public override void Read(Package pkg)
		{
			// Clearing first keeps entries left from an earlier read from mixing with the newly
			// read names.
			this.ReferencedAssemblies.Clear();
			this.Header.Clear();
			pkg.ReadSegment();
			pkg.Read(this.ReferencedAssemblies);
			pkg.Read(this.Header);
		}

		public override void Write(Package pkg)
		{
			pkg.BeginSegment();
			pkg.EndSegment();
			pkg.Write((IPackableItem)this.ReferencedAssemblies);
			pkg.Write((IPackableItem)this.Header);
		}
	}
}
