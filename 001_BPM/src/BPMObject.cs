/*
 * Abstract base for serializable, remotable objects that start Detached and leave Package reading
 * and writing to subclasses.
 */
using System;
using System.Runtime;

namespace BPM{		
	[Serializable]	
	public abstract class BPMObject : MarshalByRefObject, IPackableItem, ICloneable{
		protected BPMObjectState _state = BPMObjectState.Detached;

		public BPMObjectState State{
			get { return _state;}
			set { _state = value;}
		}

		public virtual object Clone(){
			// Shallow copy: reference fields stay shared.
			return MemberwiseClone();			
		}
		
		#region IPackableItem 
		public abstract void Read(Package pkg);
		public abstract void Write(Package pkg);
		#endregion
	}
}
