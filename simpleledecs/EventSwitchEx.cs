/*
 * Keeps one flag that starts enabled; TryDisable clears it and Enable sets it.
 */
using System;

namespace simpleledecs
{
	/// <summary>
	/// 控制是否允许事件发生
	/// </summary>
	public class EventSwitchEx
	{
		/// <summary>
		/// True only when this call turned an enabled switch off.
		/// </summary>
		public Boolean TryDisable() {
			if(!enabled) {
				return false;
			}
			else {
				enabled=false;
				return true;
			}
		}
		
		public void Enable() {
			enabled=true;
		}
		
		public Boolean Enabled {
			get {
				return enabled;
			}
		}
		
		private Boolean enabled=true;

	}
}
