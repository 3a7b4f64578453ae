/*
 * Holds the brushes and pen used to paint each drawing state and hands them out by state.
 * DrawingStateSettings owns one back brush, one text brush and one border pen, created on the
 * first color assignment and recolored in place after that. DrawSettingsProvider builds one such
 * set for each of five DrawingState values from fixed default colors and returns it through its
 * indexer. Callers receive the shared GDI+ objects themselves, and the provider is what disposes
 * them: its Dispose disposes every set and empties the map.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

namespace Tallatix.WizardFramework
{
	internal class DrawingStateSettings : IDisposable
	{
        private bool          _disposed;
        private SolidBrush    _backBrush;
        private Color         _backBrushColor;
        private SolidBrush    _textBrush;
        private Color         _textBrushColor;
        private Pen      	 _borderPen;
        private Color        _borderPenColor;

        /// <summary>
        /// Each setter runs while its field is still null, so it creates the object; after
        /// construction all three brushes and the pen are non-null.
        /// </summary>
        internal DrawingStateSettings(Color backBrushColor, Color textBrushColor, Color borderPenColor)
		{
            BackBrushColor = backBrushColor;
            TextBrushColor = textBrushColor;
            BorderPenColor = borderPenColor;
		}

        internal Color BackBrushColor 
        {
            set 
            { 
                _backBrushColor = value;
                // The first assignment creates the brush. Later assignments change Color on the
                // same instance, so a reference already taken from BackBrush picks up the new
                // color without being replaced.
                if(_backBrush == null)
                    _backBrush = new SolidBrush(_backBrushColor);
                else
                    _backBrush.Color = _backBrushColor;
            }
        }

        internal SolidBrush BackBrush 
        {
            get 
            { 
                return _backBrush; 
            }
        }

        internal Color TextBrushColor 
        {
            set 
            { 
                _textBrushColor = value;
                // Same create-then-recolor rule as BackBrushColor, applied to the text brush.
                if(_textBrush == null)
                    _textBrush = new SolidBrush(_textBrushColor);
                else
                    _textBrush.Color = _textBrushColor;
            }
        }

        internal SolidBrush TextBrush 
        {
            get 
            { 
                return _textBrush; 
            }
        }
        
        internal Color BorderPenColor
        {
            get{return _borderPenColor;}
            set
            {
                _borderPenColor = value;
                // Same create-then-recolor rule, applied to the border pen; unlike the two brush
                // colors, this color can also be read back.
                if(_borderPen == null)
                    _borderPen = new Pen(_borderPenColor);
                else
                    _borderPen.Color = _borderPenColor;
            }
        }

        internal Pen BorderPen
        {
            get{return _borderPen;}
        }

        protected virtual void Dispose(bool disposing)
        {
            if(!this._disposed)
            {
                if(disposing)
                {            
                    if (_backBrush != null)
                    {
                        _backBrush.Dispose();
                    }
                    if (_textBrush != null)
                    {
                        _textBrush.Dispose();
                    }
                    if (_borderPen != null)
                    {
                        _borderPen.Dispose();
                    }
                }
            }
            // The flag is set outside the check and also when disposing is false, so any later
            // call skips disposal entirely.
            this._disposed = true; 
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }


	internal class DrawSettingsProvider
	{
		private static readonly Color DefaultBackColorActive					= Color.FromArgb(255, 0x00, 0x79, 0xD8);
		/// <summary>
		/// Enabled and Disabled backgrounds and borders take the system control color, so those
		/// states differ mainly in text color.
		/// </summary>
		private static readonly Color DefaultBackColorEnabled					= SystemColors.Control;
		private static readonly Color DefaultBackColorDisabled					= SystemColors.Control;

		private static readonly Color DefaultBackColorActiveHighlighted		= Color.FromArgb(255, 0x00, 0x79, 0xD8);
		private static readonly Color DefaultBackColorEnabledHighlighted		= SystemColors.Control;

		private static readonly Color DefaultBorderColorActive					= Color.FromArgb(255, 0x00, 0x79, 0xD8);
		private static readonly Color DefaultBorderColorEnabled				= SystemColors.Control;

		private static readonly Color DefaultBorderColorDisabled				= SystemColors.Control;

		private static readonly Color DefaultBorderColorActiveHighlighted		= Color.FromArgb(255, 0xC6, 0xCD, 0xD8);
		private static readonly Color DefaultBorderColorEnabledHighlighted  	= Color.FromArgb(255, 0xC6, 0xCD, 0xD8);

		private static readonly Color DefaultTextColorActive					= Color.FromArgb(255, 0xFF, 0xFF, 0xFF);
		private static readonly Color DefaultTextColorEnabled					= Color.FromArgb(255, 0x33, 0x33, 0x33);
		private static readonly Color DefaultTextColorDisabled				= Color.FromArgb(255, 0x9B, 0x9B, 0x9B);

		private static readonly Color DefaultTextColorActiveHighlighted		= Color.FromArgb(255, 0xFF, 0xFF, 0xFF);
		private static readonly Color DefaultTextColorEnabledHighlighted		= Color.FromArgb(255, 0x33, 0x33, 0x33);
		 
		private bool												_disposed;	
        /// <summary>
        /// Holds exactly one settings object per DrawingState, filled in the constructor; Add would
        /// throw on a duplicate state.
        /// </summary>
        private Dictionary<DrawingState, DrawingStateSettings>		_hashSettings = new Dictionary<DrawingState, DrawingStateSettings>();

		internal DrawSettingsProvider()
		{
			// If one of the caught exceptions is thrown partway through, the entries added before
			// it stay and the later states are missing. The indexer then throws
			// KeyNotFoundException for those states.
			try
			{
				_hashSettings.Add(DrawingState.Active,			   new DrawingStateSettings(DefaultBackColorActive, 		  DefaultTextColorActive, 		  DefaultBorderColorActive));
				_hashSettings.Add(DrawingState.ActiveHighlighted,  new DrawingStateSettings(DefaultBackColorActiveHighlighted,DefaultTextColorActiveHighlighted,DefaultBorderColorActiveHighlighted));
				_hashSettings.Add(DrawingState.Enabled,			   new DrawingStateSettings(DefaultBackColorEnabled, 	  DefaultTextColorEnabled,  	  DefaultBorderColorEnabled));
				_hashSettings.Add(DrawingState.EnabledHighlighted, new DrawingStateSettings(DefaultBackColorEnabledHighlighted,DefaultTextColorEnabledHighlighted,DefaultBorderColorEnabledHighlighted));
				_hashSettings.Add(DrawingState.Disabled,		   new DrawingStateSettings(DefaultBackColorDisabled,	  DefaultTextColorDisabled, 	  DefaultBorderColorDisabled));
			}
			catch(OutOfMemoryException){}
			catch(ArgumentNullException){}
			catch(ArgumentException){}
			catch(NotSupportedException){}
		}

		internal DrawingStateSettings this[DrawingState state]
		{
			// Dictionary lookup throws KeyNotFoundException for a state with no entry, which
			// includes every state once Dispose has cleared the map.
			get{return _hashSettings[state];}
		}

		internal void Dispose()
		{
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{			
			if(!this._disposed)
			{
				if(disposing)
				{
					// The dictionary's enumerator, boxed as IDictionaryEnumerator, exposes each
					// entry's settings object through Value.
					IDictionaryEnumerator e = (IDictionaryEnumerator) _hashSettings.GetEnumerator();
					while(e.MoveNext())
					{
						DrawingStateSettings g = (DrawingStateSettings) e.Value;
						if(g != null)
							g.Dispose();
					}
					// Clearing after disposal drops the references to disposed brushes and pens,
					// so later lookups fail instead of returning them.
					_hashSettings.Clear();
				}
			}
			this._disposed = true;
		}
	}

}
