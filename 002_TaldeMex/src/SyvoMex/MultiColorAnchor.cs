/*
 * Holds one anchor of a multi-color gradient: a position and a transparency, each kept in 0 to
 * 100, plus a sampled color. Each setter first clamps or compares the new value. It raises its own
 * change event only when the stored value actually differs, so listeners see nothing for a
 * repeated value or one that clamps to the current value. SortByPosition orders a list of anchors
 * by position in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

	namespace SyvoMex 
	{ 	
		/// <summary>
		/// 多彩取色锚点位置数据
		/// </summary>
		public class MultiColorAnchor   
		{      
			/// <summary>
			/// 位置变化事件
			/// </summary>
			public event EventHandler PositionChanged;  
			
			/// <summary>
			/// 位置变化事件
			/// </summary>
			protected void OnPositionChanged()         
			{            
				if (PositionChanged != null)              
				PositionChanged(this, EventArgs.Empty);           
			} 
			/// <summary>
			/// 色彩变化事件
			/// </summary>
			public event EventHandler ColorChanged;           
			/// <summary>
			/// 色彩变化事件
			/// </summary>
			protected void OnColorChanged()          
			{            
				if (ColorChanged != null)             
				ColorChanged(this, EventArgs.Empty);           
			} 
			
			/// <summary>
			/// 透明度变化事件
			/// </summary>
			public event EventHandler TransparencyChanged;           
			/// <summary>
			/// 透明度变化事件
			/// </summary>
			protected void OnTransparencyChanged()          
			{            
				if (TransparencyChanged != null)             
				TransparencyChanged(this, EventArgs.Empty);           
			} 
			
			/// <summary>
			/// 位置
			/// </summary>
			public int Position     
			{           
				get { return position; }           
				set            
				{                
					// Out-of-range values are clamped rather than rejected. For example, 150
					// becomes 100 and -5 becomes 0, so setting 150 while the position is already
					// 100 raises no event.
					int clamped = value;                   
					if (clamped < 0)                     
						clamped = 0;                
					if (clamped > 100)                     
						clamped = 100;                
					if (position != clamped)                
					{                     
						position = clamped;                     
						OnPositionChanged();                
					}           
				}        
			}       
			private int position;  
			
			/// <summary>
			/// 透明度
			/// </summary>
			public int Transparency     
			{           
				get { return transparency; }           
				set            
				{                
					int clamped = value;                   
					if (clamped < 0)                     
						clamped = 0;                
					if (clamped > 100)                     
						clamped = 100;                
					if (transparency != clamped)                
					{                     
						transparency = clamped;                     
						OnTransparencyChanged();                
					}           
				}      
			} 
			private int transparency;       
			
			/// <summary>
			/// 采样色彩
			/// </summary>
			public System.Drawing.Color Color     
			{            
				get { return color; }            
				set            
				{                
					// The event fires only when Color.Equals reports a difference, so assigning
					// the same color again is silent.
					if (!color.Equals(value))                
					{                     
						color = value;                     
						OnColorChanged();                
					}           
				}      
			}        
			private System.Drawing.Color color; 
			
			/// <summary>
			/// 构造函数
			/// </summary>
			public MultiColorAnchor()        
			{            
				// Fields are set directly, so construction raises no events. Position keeps its
				// default of 0, giving a black anchor with transparency 100 at the start of the
				// range.
				transparency = 100;              
				color = Color.FromArgb(0,0,0);      
			}       

			#region 方法

			/// <summary>
			/// 返回描述字符串
			/// </summary>
			public override string ToString()       
			{            
				return string.Format("[{0},{1}]", position, color);      
			}        
			/// <summary>
			/// 以Position属性值排序
			/// </summary>
			public static void SortByPosition(ref List<MultiColorAnchor> list)   
			{     
				// The caller's list is reordered in place. List.Sort is not stable, so anchors
				// sharing a position may end up in any relative order.
				list.Sort((a, b) =>         
				{             
					// Null entries sort before every non-null anchor, and two nulls count as
					// equal.
					if (a == null && b == null)                 
					return 0;              
					if (a == null)                 
					return -1;              
					if (b == null)                 
					return 1;             
					return a.Position.CompareTo(b.Position);         
				});    
			} 

			#endregion 
		}
	} 
