/*
 * Case-insensitive name comparison and prefix helpers built on string.Compare with ignoreCase set
 * to true.
 */
namespace BPM{	
	public class NameCompare{
		
		public static int Compare(string name1,string name2){
			return string.Compare(name1,name2,true);
		}
		public static bool EquName(string name1,string name2){
			return string.Compare(name1,name2,true) == 0;
		}
		
		public static bool HasPerfix(string fullname, string perfix){	
			return HasPerfix(fullname, perfix, perfix.Length); 
		}
		
		public static bool HasPerfix(string fullname, string perfix, int length){	
			// A null fullname becomes empty, so it then matches only when length is zero.
			if(fullname == null){
				fullname = string.Empty;
			}

			// Compares at most length characters: "ABCdef" matches prefix "abc" with length 3, but
			// "ab" does not.
			bool ret = ((string.Compare(fullname, 0, perfix, 0, length, true) == 0)?true:false);	
			return ret;
		}

	}
}
