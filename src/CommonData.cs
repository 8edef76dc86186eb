/*
 * Holds one shared set of tooltip label strings that a UI can bind to and change while running.
 * The static Instance property creates the object lazily on first access, so every caller reads
 * and writes the same values. Each setter stores the new text and then raises PropertyChanged,
 * with the property name filled in by the compiler, so bound views refresh. Setters raise the
 * event even when the new value equals the old one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ScreenShot.Library
{
	public class CommonData : INotifyPropertyChanged
	{
		private static readonly object _instanceLocker = new object();

		private static CommonData _instance { get; set; }

		public static CommonData Instance
		{
			get
			{
				// The outer check skips the lock once the instance exists. The inner check stops
				// two threads that both saw null from each creating an object.
				if (_instance == null)
				{
					lock (_instanceLocker)
					{
						if (_instance == null)
						{
							_instance = new CommonData();
						}
					}
				}

				return _instance;
			}
		}

		private string _cursorTip = "光标";
		public string CursorTip
		{
			get { return _cursorTip; }
			set
			{
				_cursorTip = value;
				RaisePropertyChanged();
			}
		}


		private string _pencilTip = "画笔";
		public string PencilTip
		{
			get { return _pencilTip; }
			set
			{
				_pencilTip = value;
				RaisePropertyChanged();
			}
		}

		private string _eraserTip = "橡皮擦";
		public string EraserTip
		{
			get { return _eraserTip; }
			set
			{
				_eraserTip = value;
				RaisePropertyChanged();
			}
		}

		private string _mapTip = "贴图";
		public string MapTip
		{
			get { return _mapTip; }
			set
			{
				_mapTip = value;
				RaisePropertyChanged();
			}
		}


		private string _copyTip = "复制";
		public string CopyTip
		{
			get { return _copyTip; }
			set
			{
				_copyTip = value;
				RaisePropertyChanged();
			}
		}

		private string _saveTip = "保存";
		public string SaveTip
		{
			get { return _saveTip; }
			set
			{
				_saveTip = value;
				RaisePropertyChanged();
			}
		}


		private string _closeTip = "关闭";
		public string CloseTip
		{
			get { return _closeTip; }
			set
			{
				_closeTip = value;
				RaisePropertyChanged();
			}
		}


		/// <summary>
		/// Map-prefixed labels are stored apart from CloseTip and CopyTip, so changing one leaves
		/// the other as it was.
		/// </summary>
		private string _map_CloseTip = "关闭";
		public string Map_CloseTip
		{
			get { return _map_CloseTip; }
			set
			{
				_map_CloseTip = value;
				RaisePropertyChanged();
			}
		}


		private string _map_copyTip = "复制";
		public string Map_CopyTip
		{
			get { return _map_copyTip; }
			set
			{
				_map_copyTip = value;
				RaisePropertyChanged();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// CallerMemberName supplies the calling setter's property name, so the setters pass no
		/// argument.
		/// </summary>
		public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The null-conditional call does nothing when no handler is subscribed.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
