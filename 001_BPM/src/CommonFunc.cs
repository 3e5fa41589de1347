/*
 * Static helpers shared across the project. They convert transparency between a 0–100 scale and a
 * 0–255 scale, copy DataRow values column by column by name, map a weekday to a Monday-first
 * index, and do point, line and rectangle geometry. They also classify an expression string and
 * format it for display. Classification runs GetExpressFormat → GetVarTypeExt → GetVarType →
 * IsConst / IsNumber / NameChecker. A lazily created Graphics, kept in static fields, is shared
 * for text measurement.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BPM
{
	/// <summary>
	/// 公共函数类
	/// 　　主要存放那些需要实例化的函数，例如设置颜色的表达式，有时希望调用某个函数而
	/// 不希望实例化它，在BPM项目中，设置颜色的表达式现在可能是“Red”、“Blue”或其它（Alpha 和颜
	/// 色分开设置），我们就希望可以调用一个函数GetColor(string strColorExpress)先得到一个颜色，
	/// 然后我们再通过这个颜色去做相关的处理。
	///		不过，并不意味所有实例化函数要全部写到这个类中，实际上与矩形选择框有关的全局函数，我
	/// 都写到TrackRectangle类中，其他类似的有GetGlobalPt函数
	/// </summary>
	public class CommonFunc
	{
		/// <summary>
		/// 根据已知的一个100刻度的透明度计算具有255刻度的透明度
		/// </summary>
		/// <param name="alpha">100刻度的透明度</param>
		/// <returns>如果传入的参数alpha大于100，则函数值返回0，小于0则返回255，否则返回255刻度的透明度值</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Alpha100To255(int alpha)
		{
			int nResult = 0;
			
			// The input is clamped at both ends and the scale is inverted: above 100 gives 0 and
			// below 0 gives 255.
			if(alpha > 100)
			{
				nResult = 0;
			}
			else if(alpha < 0)
			{
				nResult = 255;
			}
			else
			{
				// Integer division truncates. For example 40 gives (60*255)/100 = 15300/100 = 153,
				// 0 gives 255 and 100 gives 0.
				nResult = ((100 - alpha) * 255) / 100;
			}

			return nResult;
		}

		/// <summary>
		/// 根据已知的255刻度的透明度计算100刻度的透明度
		/// </summary>
		/// <param name="alpha">255刻度的透明度</param>
		/// <returns>100刻度的透明度值</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Alpha255To100(int alpha)
		{
			// This is the inverse of Alpha100To255 but has no clamping, so inputs outside 0..255
			// give results outside 0..100. For example 153 gives 10200/255 = 40, which recovers
			// the value above.
			return ((255 - alpha) * 100) / 255;
		}

		/// <summary>
		/// 把DataRow的数据复制给另一个DataRow，复制时只考虑DataRowTag中存在的列，
		/// DataRowTag中不存在的列则忽略，此信架构的特点就是两个DataRow列的个数可以不相同，
		/// 新架构、只要把信架构中的列保留即可
		/// </summary>
		/// <param name="dataRowSrc">源数据</param>
		/// <param name="dataRowTag">写入数据</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CopyTo(System.Data.DataRow dataRowSrc, System.Data.DataRow dataRowTag)
		{
			// Values are matched by column name, not by position. Source columns missing from the
			// target are skipped, and target-only columns keep their values.
			foreach(System.Data.DataColumn dataColumn in dataRowSrc.Table.Columns)
			{
				// 此信架构的特点就是两个DataRow列的个数可以不相同
				// 因此这里要确认具有相同的列
				if(dataRowTag.Table.Columns.Contains(dataColumn.ColumnName))
				{
					dataRowTag[dataColumn.ColumnName] = dataRowSrc[dataColumn.ColumnName];
				}
			}
		}

		/// <summary>
		/// 根据已知的日期，获取该日期为星期几,注意由于我这里是以星期一为一周的起始
		/// , 而DateTime中DayOfWeek是以星期日为一周的起始天的，因此，这里我把星期一
		/// 确定为0，星期天确定为6
		/// </summary>
		/// <param name="date">
		/// 当前日期
		/// </param>
		/// <returns>
		/// 如果传入星期六，则返回5，依此类推
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetDayOfWeek(System.DateTime date)
		{
			// 当前的days是以星期日作为一周的起始天的，因此如果为0，则把它调整为6
			// 相应的其他days都减一
			int nDay = 0, nResult;

			nDay = (int)date.DayOfWeek;
			
			// DayOfWeek counts from Sunday = 0, so Sunday maps to 6 and every other day shifts
			// down one. Monday (1) gives 0 and Saturday (6) gives 5.
			if(0 == nDay)
			{
				nResult = 6;
			}
			else
			{
				nResult = nDay - 1;
			}

			return nResult;
		}

		/// <summary>
		/// 把存储的格式的变量字符串转换成表达式格式，" 变量名 "转换成{变量名}
		/// 如果表达式是一个使用者输入的常量，则返回原常量，如果表达式为常量，
		/// 则返回原常量， 但是如果addQuotation 为true，则需要根据情况在t常变量
		/// 两侧添加上引号，如果它是一个变量，那么引号是不能添加的，如果它是一个
		/// 常用表达式，那么引号也是不要添加的
		/// </summary>
		/// <param name="strVar">要转换的格式字符串</param>
		/// <param name="toString">
		///		值为true，表示转换后的字符串在strVar为常数时要带有一个双引号，表达式
		/// 类中要求有双引号，但是在PropertyGrid中又有显示为表达式的所以这里要求传
		/// 入一个bool参数，用于控制是否需要添加引号
		/// </param>
		/// <returns>
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetExpressFormat(string strVar, bool toString)
		{
			// This overload always passes addQuotation = true.
			return GetExpressFormat(strVar, toString, true);
		}

		/// <summary>
		/// 把存储的格式的变量字符串转换成表达式格式，" 变量名 "转换成{变量名}
		/// 如果表达式是一个使用者输入的常量，则返回原常量，如果表达式为常量，
		/// 则返回原常量， 但是如果addQuotation 为true，则需要根据情况在t常变量
		/// 两侧添加上引号，如果它是一个变量，那么引号是不能添加的，如果它是一个
		/// 常用表达式，那么引号也是不要添加的
		/// </summary>
		/// <param name="strVar">要转换的格式字符串</param>
		/// <param name="toString">
		///		值为true，表示转换后的字符串在strVar为常数时要带有一个双引号，表达式
		/// 类中要求有双引号，但是在PropertyGrid中又有显示为表达式的所以这里要求传
		/// 入一个bool参数，用于控制是否需要添加引号
		/// </param>
		/// <param name="addQuotation">
		/// 是否添加双撇号
		/// </param>
		/// <returns>
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetExpressFormat(string strVar, bool toString, bool addQuotation)
		{
			string strResult = null;
			string strTemp;
			VariableType type;

			if(strVar == null)
			{
				// A null input is treated as empty. It then classifies as Unknow and comes back as
				// an empty string.
				strVar = string.Empty;
			}

			strTemp = strVar.Trim();
			// GetVarTypeExt folds Number into String, so an all-digit constant such as 123 is
			// quoted like text.
			type = GetVarTypeExt(strTemp);

			if(type == VariableType.Variable)
			{
				// 表达式变量
				strResult = (toString ? "{" : string.Empty) + strTemp.Substring(3, strTemp.Length - 5) + (toString ? "}" : string.Empty);
			}
			else if(type == VariableType.String)
			{
				strResult = strTemp;

				if(addQuotation)
				{
					// toString has no effect here; only addQuotation decides whether the constant
					// is wrapped in double quotes.
					strResult = "\"" + strResult + "\"";
				}
			}
			else
			{
				// Unknow values, including names rejected by NameChecker, are returned trimmed and
				// unchanged.
				strResult = strTemp;
			}

			return strResult;
		}

		/// <summary>
		/// 根据传入的两个点计算出以它们为对角线的矩形
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetRectFrom2Points(Point pt1, Point pt2)
		{
			Rectangle rcResult = new Rectangle();
			// The top-left corner takes the smaller coordinate on each axis, so the points may be
			// given in any order. For example (10,5) and (4,9) give X=4, Y=5, Width=6, Height=4.
			rcResult.X = System.Math.Min(pt1.X, pt2.X);
			rcResult.Y = System.Math.Min(pt1.Y, pt2.Y);

			rcResult.Width	= System.Math.Abs(pt1.X - pt2.X);
			rcResult.Height = System.Math.Abs(pt1.Y - pt2.Y);

			return rcResult;
		}

		/// <summary>
		/// 获取存储格式表示的变量字符串：$[变量名]
		/// 例如：变量名为Element1，则存储格式表示为：$[Element1]
		/// </summary>
		/// <param name="strExpress"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetVariableStoreString(string strExpress)
		{
			// This only wraps the text and does no validation; a null argument concatenates as
			// empty and gives "$[]".
			return "$[" + strExpress + "]";
		}

		/// <summary>
		/// 根据传入的字符串，获取该字符串的变量类型
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VariableType GetVarType(string strVar)
		{
			VariableType type = VariableType.Unknow;
			string strTemp;

			if(string.IsNullOrEmpty(strVar))
			{
				type = VariableType.Unknow;
			}
			else
			{
				strTemp = strVar.Trim();

				// The tests run in this order. A wrapped expression is a Variable even when its
				// content is digits, and the digit test runs before the name check.
				if(!IsConst(strTemp))
				{
					type = VariableType.Variable;
				}
				else if(IsNumber(strTemp))
				{
					// A whitespace-only string gets here as Number. It is not empty before
					// trimming, and after trimming IsNumber returns true for an empty string.
					type = VariableType.Number;
				}
				else if(NameChecker.Check(strTemp) == NameCheckResult.OK)
				{
					// When NameChecker rejects the text, the type stays Unknow.
					type = VariableType.String;
				}
			}
			
			return type;
		}

		/// <summary>
		/// 与GetVarType函数一致，只是把数值类型也当作字符串常量
		/// </summary>
		/// <param name="strVar"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VariableType GetVarTypeExt(string strVar)
		{
			VariableType type = GetVarType(strVar);

			if(type == VariableType.Number)
			{
				type = VariableType.String;
			}
			
			return type;
		}
		
		/// <summary>
		/// 判断字符串是否为常量，如果是常量，则返回true
		/// 形如 &lt;%=...%&gt; 的字符串不是常量
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected static bool IsConst(string strVar)
		{
			string strContent = strVar.Trim();
			int nLength = strContent.Length;
			bool bRet;

			// 判断开头和结尾的字符
			if(nLength >= 5
				&& strContent[0] == '<'
				&& strContent[1] == '%' 
				&& strContent[2] == '='
				&& strContent[nLength - 2] == '%'
				&& strContent[nLength - 1] == '>')
            {  
                bRet =  false;
            }
            else
            {
            	bRet = true;
            }

			return bRet;
		}

		/// <summary>
        /// 检测字符串是否为一个数值类型的字符串（只由数字组成）
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsNumber(string strVar)
        {
			string strContent = strVar.Trim();
        	int nLength = strContent.Length;
			int i = 0;
        	bool bRet = true;

        	// Only the characters '0'..'9' count, so signs, decimal points and spaces fail. An
        	// empty string skips the loop and returns true.
        	for(i = 0; i < nLength; i++)
        	{
					if(strContent[i] > '9' || strContent[i] < '0')
					{
						bRet = false;
						break;
					}
        	}

        	return bRet;
		}

		/// <summary>
		/// 求某点到一条线段的距离
		/// </summary>
		/// <param name="ptStart">线段的起点</param>
		/// <param name="ptEnd">线段的终点</param>
		/// <param name="pt">某点到线段的距离</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float LinePointDist(Point ptStart, Point ptEnd, Point pt)
		{
			float dist;

			// If both end points share X the line is vertical, and the distance is the horizontal
			// offset. Identical end points also take this branch.
			if(ptStart.X == ptEnd.X)
			{
				dist = Math.Abs(pt.X - ptStart.X);
			}
			else
			{
				// A horizontal line uses the vertical offset.
				if(ptStart.Y == ptEnd.Y)
				{
					dist = Math.Abs(pt.Y - ptStart.Y);
				}
				else
				{
					float rc = PointPointDist(ptStart, ptEnd);
					// u is the projection parameter of pt onto the line. The numerator is computed
					// in integer arithmetic before dividing by the squared length. u is not
					// limited to 0..1, so the foot point can fall outside the two end points.
					float u = ((pt.X - ptStart.X) * (ptEnd.X - ptStart.X)
						+ (pt.Y - ptStart.Y) * (ptEnd.Y - ptStart.Y)) / (rc * rc);
					PointF ptIntersection = new PointF();
					ptIntersection.X = ptStart.X + u * (ptEnd.X - ptStart.X);
					ptIntersection.Y = ptStart.Y + u * (ptEnd.Y - ptStart.Y);
					PointF ptCal = new PointF(pt.X, pt.Y);
					// For example, with start (0,0), end (4,4) and pt (4,0): u = 16/32 = 0.5, the
					// foot is (2,2) and the distance is √8 ≈ 2.83.
					dist = PointPointDist(ptIntersection, ptCal);
				}
			}

			return dist;
		}

		/// <summary>
		///	求两点间的距离
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float PointPointDist(Point pt1, Point pt2)
		{
			int x = pt1.X - pt2.X;
			int y = pt1.Y - pt2.Y;
			// The squares are summed as int before Sqrt, so very large coordinate differences can
			// overflow before the conversion to float.
			float dist = (float)Math.Sqrt(x * x + y * y);

			return dist;
		}

		/// <summary>
		///	求两点间的距离
		/// </summary>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float PointPointDist(PointF pt1, PointF pt2)
		{
			float x = pt1.X - pt2.X;
			float y = pt1.Y - pt2.Y;
			float dist = (float)Math.Sqrt(x * x + y * y);

			return dist;
		}

		/// <summary>
		/// 返回一个空闲的Graphics，用于调用DrawString函数计算文本框要占的区域
		/// </summary>
		public static Graphics MemoryGraphics
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The first call creates a 1×1 ARGB bitmap and a Graphics on it. Later calls
				// return that same instance, so callers should not dispose it.
				if(_gs == null)
				{
					_bitmap = new System.Drawing.Bitmap(
						1, 1, 
						System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					_gs = Graphics.FromImage(_bitmap);
				}

				return _gs;
			}
		}

		#region 变量

		/// <summary>
		/// The bitmap is kept in a field alongside the Graphics that draws on it.
		/// </summary>
		protected static Bitmap _bitmap = null;
		protected static Graphics _gs = null;

		#endregion
	}

}
