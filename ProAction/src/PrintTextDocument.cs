using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Drawing.Printing;
using System.Collections;
using System.Globalization;
using System.Security.Permissions;

namespace ProAction
{
	/// <summary>
	/// Prints a text file or a string line by line. Lines too wide for the page are wrapped, and
	/// the rest is buffered according to PrintMode.
	/// </summary>
	public class PrintTextDocument : PrintDocument
	{
		#region Constants
		/// <summary>
		/// Default header template. 
		/// By default it prints only document name in header 
		/// </summary>
		private const string DEFAULT_HEADER = "&n";
		/// <summary>
		/// Default footer template. 
		/// By default it prints page number in footer 
		/// </summary>
		private const string DEFAULT_FOOTER = "&r&p";	
		#endregion

		#region Fields
		/// <summary>
		/// If the document is printed from a text file
		/// gets or sets the physical directory path of the printed file 
		/// </summary>
		private string _path;
		/// <summary>
		/// If the getting or setting text is used 
		/// gets or sets the text to print
		/// </summary>
		private string _textToPrint;
		/// <summary>
		/// Gets or sets the font used for printing test document
		/// </summary>
		private Font _printFont;
		/// <summary>
		/// Gets or sets the bold underlined font used for printing document lines
		/// </summary>
		private Font _boldUnderlineFont;
		/// <summary>
		/// Gets or sets the underlined font used for printing section headings.
		/// </summary>
		private Font _underlineFont;
		/// <summary>
		/// Gets or sets the font used for printing header and footer
		/// </summary>
		private Font _headerFooterFont;
		/// <summary>
		/// Gets or sets the pen that draws line near header and footer
		/// </summary>
		private Pen _penHeaderFooterLine;		
		/// <summary>
		/// Reads the data to print
		/// </summary>
		private TextReader _sr;	
		/// <summary>
		/// Gets or sets the page printing mode 
		/// </summary>
		private PrintTextMode _printMode;
		/// <summary>
		/// Gets or sets the value indicating whether line numbers must be printed
		/// </summary>
		private bool _printLineNumbers;
		/// <summary>
		/// Gets or sets the value indicating whether the header must be printed
		/// </summary>
		private bool _printHeader;
		/// <summary>
		/// Gets or sets the value indicating whether the footer must be printed
		/// </summary>
		private bool _printFooter;
		/// <summary>
		/// Gets or sets the header style .
		/// Recognized template styling characters: 
		/// <code>
		/// &n - file name
		/// &p - Page Number
		/// &l - left align
		/// &c - center align
		/// &r - right align
		/// </code>		
		/// Also you can use any specificators recognized by the 
		/// <see cref="DateTime.ToString()"/> method.
		/// For example "h:m:s" specificator will be expanded to the time, 
		/// "d/m/y" - to date in European format
		/// </summary>
		private string _header;
		/// <summary>
		/// Gets or sets the footer template chars.
		/// Recognized template styling characters: 
		/// <code>
		/// &n - file name
		/// &p - Page Number
		/// &l - left align
		/// &c - center align
		/// &r - right align
		/// </code>
		/// Also you can use any specificators recognized 
		/// by the <see cref="DateTime.ToString()"/> method.
		/// For example "h:m:s" specificator will be expanded to the time, 
		/// "d/m/y" - to date in European format.
		/// </summary>	
		private string _footer;	
		/// <summary>
		/// Contains the next lines to print
		/// </summary>
		private ArrayList _buffer;
		/// <summary>
		/// Indicates that the reader of the printed file was ended
		/// but has some data in the buffer
		/// </summary>
		private bool _emptyBuffer;
		/// <summary>
		/// Gets the total number of lines that can be printed on one page
		/// </summary>
		private int _totalPageLines;
		/// <summary>
		/// Gets current number of line printed in the current page
		/// </summary>
		private int _currentPageLine;
		/// <summary>
		/// Is internally used for storing information 
		/// about rest 
		/// </summary>
		private string _stringToPrint;
		/// <summary>
		/// Counts the pages already printed, starting at 0. The &amp;p header and footer code shows
		/// this value plus one.
		/// </summary>
		private int _currentPageNumber;
		/// <summary>
		/// The 1-based number of the line being printed. It also counts each wrapped continuation
		/// as a line of its own.
		/// </summary>
		private int _currentLine;
		private int _totalPrintedPages;
		/// <summary>
		/// Codes are tried in this order and the first match wins, so a longer code must come
		/// before any code that is its prefix. For example, "dddd" must come before "d".
		/// </summary>
		private string[] _dateFormat = new string[] {"dddd", "ddd", "dd", "d", "D", "MMMM", "MMM", "MM", "m", "yyyy", "yy", "y", "f", "F", "g", "G", "r", "s", "t", "T", "u", "U"};
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets the font used for printing text document
		/// </summary>
		/// <value>Font used for printing
		/// text document</value>
		/// <remarks>By default the Times New Roman font with size 
		/// 10 is used
		/// </remarks>
		public Font PrintFont
		{
			get	{ return _printFont; }
			set	{ _printFont = value; }
		}

		/// <summary>
		/// Gets or sets the font used for printing document lines
		/// </summary>
		/// <value>Font used for printing
		/// document lines</value>
		/// <remarks>By default the Times New Roman font with size 
		/// 10 and with underscore and bold style
		/// </remarks>
		public Font BoldUnderlineFont
		{
			get	{ return _boldUnderlineFont; }
			set	{ _boldUnderlineFont = value; }
		}

		/// <summary>
		/// Gets or sets the font used for printing section headings.
		/// </summary>
		/// <value>Font used for printing
		/// document section headings</value>
		/// <remarks>By default the Times New Roman font with size 
		/// 10 and with underscore style
		/// </remarks>
		public Font UnderlineFont
		{
			get	{ return _underlineFont; }
			set	{ _underlineFont = value; }
		}

		/// <summary>
		/// Gets or sets the mode of printing the document 
		/// If you want to print the specified part of the document, 
		/// please set your own values to the document's 
		/// DefaultPageSettings.PrinterSettings.FromPage 
		/// and ToPage properties
		/// </summary>
		/// <value><see cref="PrintTextMode.Continuous"/>
		/// If you want to display one page per few pages of the 
		/// printed document then you must use 
		/// <see cref="PrintTextMode.Continuous"/> mode
		/// <see cref="PrintTextMode.BannerLike"/>  If you want to 
		/// make a banner like study sheets
		/// then you must use <see cref="PrintTextMode.BannerLike"/> mode
		/// </value>
		public PrintTextMode PrintMode
		{
			get	{	return _printMode;}
			set
			{			
				// This rejects integers that are cast to PrintTextMode but have no named value.
				if(!Enum.IsDefined(typeof(PrintTextMode), value))
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof(PrintTextMode));
				}
				_printMode = value;
			}
		}	
		/// <summary>
		/// Gets or sets a value indicating whether line numbers must be printed
		/// </summary>
		/// <value>If true, then the line numbers will be printed.
		/// Otherwise the source text will be printed without line numbers
		/// </value>
		/// <remarks>By default the line numbers are not printed
		/// </remarks>
		public bool PrintLineNumbers
		{
			get	{	return _printLineNumbers;}
			set{ _printLineNumbers = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the header must be printed
		/// </summary>
		/// <value>If true then the header will be printed. 
		/// Otherwise not</value>
		/// <remarks>By default the header is not printed
		/// </remarks>
		public bool PrintHeader
		{
			get{ return _printHeader;} 
			set{ _printHeader = value;}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the footer must be printed
		/// </summary>
		/// <value>If true then the footer will be printed.
		/// Otherwise not</value>
		/// <remarks>By default the footer is not printed</remarks>
		public bool PrintFooter
		{
			get{ return _printFooter;} 
			set{ _printFooter = value;}
		}

		/// <summary>
		/// Gets or sets the header style 
		/// </summary>
		/// <value>
		/// Recognized template styling characters: 
		/// <code>
		/// &n - file name
		/// &p - Page Number
		/// &l - left align
		/// &c - center align
		/// &r - right align
		/// </code> 
		/// Also you can use any specificators 
		/// recognized by the <see cref="DateTime.ToString()"/> method.
		/// For example "h:m:s" specificator will be expanded to the time, 
		/// "d/m/y" - to date in European format
		/// </value>
		/// <remarks>By default prints file name</remarks>
		public string Header
		{
			get	{ return _header;}
			set	{ _header = value;}
		}
		/// <summary>
		/// Gets or sets the footer template chars.
		/// Recognized template styling characters: 
		/// <code>
		/// &n - file name
		/// &p - Page Number
		/// &l - left align
		/// &c - center align
		/// &r - right align
		/// </code>
		/// Also you can use any specificators recognized 
		/// by the <see cref="DateTime.ToString()"/> method.
		/// For example "h:m:s" specificator will be expanded to the time, 
		/// "d/m/y" - to date in European format
		/// </summary>		
		/// <value>
		/// Symbols sequence used for printing footer text
		/// </value>
		/// <remarks>By default prints page number</remarks>
		public string Footer
		{
			get	{ return _footer;}
			set	{ _footer = value;}
		}

		#endregion
		#region Ctor
		/// <summary>
		/// Creates a new instance of the <see cref="PrintTextDocument"/>
		/// </summary>
		/// <param name="path">The path to the file 
		/// to be printed in the current directory
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Generated when path is a null reference (Nothing in Visual Basic)
		/// </exception>		
		public PrintTextDocument(string path)
		{ 
			if(path == null)
			{
				throw new ArgumentNullException("path");
			}
			_path = path;
			DocumentName = Path.GetFileName(path);
			Initialize();
		}	

		/// <summary>
		/// Creates a new instance of the <see cref="PrintTextDocument"/>
		/// </summary>
		/// <param name="text">The string to assign to the method</param>
		/// <paramref name="startIndex">The Zero-based start position 
		/// in the string to print
		/// </paramref>
		/// <paramref name="length">Number of characters to print
		/// </paramref>		
		public PrintTextDocument(string text, int startIndex, int length)
		{	
			// A null text throws here, and startIndex plus length must lie within text.
			_textToPrint = text.Substring(startIndex, length);
			Initialize();
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Initializes default values for the document
		/// </summary>
		private void Initialize()
		{
			_printFont = new Font(FontFamily.GenericSerif, 10);
			_boldUnderlineFont = new Font(FontFamily.GenericSerif, 10, 
					   FontStyle.Underline | FontStyle.Bold);
			_underlineFont = new Font(FontFamily.GenericSerif, 10, 
					   FontStyle.Underline);

			// This is a shared stock pen, so it must not be disposed.
			_penHeaderFooterLine = Pens.Black;
			_headerFooterFont = new Font(FontFamily.GenericSerif, 12);
			_header = DEFAULT_HEADER; 
			_footer = DEFAULT_FOOTER;
		}	
		#endregion
		#region Printing methods

		/// <summary>
		/// Causes the <see cref="PrintDocument.Dispose"/> method 
		/// to execute its code
		/// </summary>
		/// <param name="disposing">True, if the environment is to call
		/// Dispose() twice on a given object, once to free the document
		/// and once to free the base event-handling class;
		/// otherwise, false</param>
		/// <seealso cref="PrintDocument.Dispose"/>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				lock(this)
				{
					// This closes the reader if the document is disposed before OnEndPrint has
					// run.
					if(_sr != null)
					{
						_sr.Close();
					}			
				}
			}

			base.Dispose (disposing);
		}
		#endregion
		#region Printing events overriding
		/// <summary>
		/// This method provides opening the document to print
		/// </summary>
		/// <seealso cref="PrintDocument.OnBeginPrint"/>
		[SecurityPermissionAttribute(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode), 
		SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint (e);
			if(_path != null)
			{
				// A new reader is opened for every print run, so the same document can be printed
				// again. When a path is given, it takes precedence over text.
				_sr = new StreamReader(_path);
			}
			else
			{
				_sr = new StringReader(_textToPrint);
			}
			_currentPageNumber = 0;
			_totalPrintedPages = 0;

			// The first printed line is numbered 1.
			_currentLine = 1;
		}

		/// <summary>
		/// This method provides some actions when the document 
		/// is ended to print. In other words, when the document 
		/// printing is completed
		/// </summary>
		/// <paramref name="e">Not used</paramref>
		[SecurityPermissionAttribute(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode), 
		SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint (e);
			if(_sr != null)
			{
				_sr.Close();
			}
			_totalPrintedPages = _currentPageNumber;
		}

		/// <summary>
		/// This method provides printing of each page 
		/// containing in the printing document
		/// </summary>
		/// <seealso cref="PrintDocument.OnPrintPage"/>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage (e);
			Graphics gfx = e.Graphics;
			PageSettings ps = DefaultPageSettings;
			// Page height without the margins
			float pageHeight =  ps.PaperSize.Height - (ps.Margins.Top + ps.Margins.Bottom);
			// Page width without the margins
			float pageWidth = ps.PaperSize.Width - (ps.Margins.Left + ps.Margins.Right);
			// Left margin of the document
			float leftOffset = ps.Margins.Left; 
			// Top margin of the document
			float topOffset = ps.Margins.Top;
			float dummy;

			// Paper sizes are given in portrait orientation, so in landscape the usable width and
			// height are swapped.
			if(DefaultPageSettings.Landscape)
			{
				dummy = pageHeight;
				pageHeight = pageWidth;
				pageWidth = dummy;
			}

			// Creates the line buffer
			if(_buffer == null)
			{
				// On the first page _totalPageLines is still 0 here, so this value is only an
				// initial capacity.
				_buffer = new ArrayList(_totalPageLines);
			}
			//Determines the page height and the page width and the font heights
			float lineHeight = _printFont.GetHeight(gfx);
			float headerFooterLineHeight = _headerFooterFont.GetHeight(gfx);
			// The header and footer bands each hold one header/footer font line plus one text
			// line, so that the separator line fits.
			float headerFooterHeight = headerFooterLineHeight + lineHeight;
			 
			RectangleF headerRectangle = new RectangleF(leftOffset, topOffset, pageWidth, 
				(_printHeader ? headerFooterHeight : 0));
			RectangleF footerRectangle = new RectangleF(leftOffset, 
				topOffset + pageHeight, pageWidth, 
				(_printFooter ? headerFooterHeight : 0));
			//prints the header if it is needed 
			if(_printHeader)
			{
				DrawHeader(gfx, headerRectangle);			
			}
			//This is a number of lines that can be printed on the page 
			_totalPageLines = (int)((pageHeight - 
						(footerRectangle.Height + headerRectangle.Height))/
						lineHeight);
			//Number of lines printed on the page
			_currentPageLine = 0;

			// When the previous page filled up, the line already fetched stays in _stringToPrint
			// and is printed first on this page.
			if(_stringToPrint == null)
			{
				_stringToPrint = GetNextLine();
			}
			//while the total number of lines do not exceeded 
			//and all lines are printed
			while(_currentPageLine < _totalPageLines && _stringToPrint != null)
			{
				//draws a string parallel to X axis
				float linesTop = headerRectangle.Bottom + _currentPageLine*lineHeight;				
				RectangleF lineBounds = new RectangleF(leftOffset, linesTop, pageWidth, lineHeight);
								
				// DrawTextLine returns the part that did not fit. PutNextLine stores it, so the
				// next GetNextLine call returns it before reading a new line.
				_stringToPrint = DrawTextLine(gfx, _stringToPrint, lineBounds);

				PutNextLine(_stringToPrint);

				//to Next Line
				_currentPageLine++;
				_currentLine++;
				_stringToPrint = GetNextLine();
			}
			// prints footer
			if(_printFooter)
			{
				DrawFooter(gfx, footerRectangle);
			}
			// increases the number of printed pages
			_currentPageNumber++;
			// tells to revokes this method if there are some data 
			// which must be printed
			e.HasMorePages = HasMorePages();
		}

		#endregion
		#region Buffer manipulating methods
		/// <summary>
		/// This method provides getting next line 
		/// to be printed from the printed file 
		/// </summary>
		/// <returns>The next line to be printed</returns>
		private string GetNextLine()
		{
			string retVal = null;

			// In Continuous mode the buffer holds at most one pending remainder, and that
			// remainder is returned before the reader is read again.
			if(_printMode == PrintTextMode.Continuous)
			{
				// if the buffer is empty then reads
				// the next line from the printed file
				if(_buffer.Count == 0)
				{
					retVal = _sr.ReadLine();
				}
				else
				{
					// returns first line from the buffer and removes this line from the buffer
					retVal = (string)_buffer[0];
					_buffer.RemoveAt(0);
				}
			}
			else
			{
				// if the reader has ended but the buffer still holds data
				if(_emptyBuffer)
				{				
					if(_currentPageLine < _buffer.Count)
					{
						retVal = (string)_buffer[_currentPageLine];
						// substitutes with null reference 
						// that line which was returned
						_buffer[_currentPageLine] = null;
					}
					else
					{
						if(!HasBufferChars())
						{
							_buffer.Clear();
							_emptyBuffer = false;
						}
					}
				}
				else
				{
					if(_currentPageLine < _totalPageLines)
					{
						// returns the next line from the printed file
						retVal = _sr.ReadLine();
					}
					else
					{
						// The page is full, so printing continues from the buffered remainders if
						// any are left.
						_emptyBuffer = HasBufferChars();
					}
					if(retVal == null)
					{
						_emptyBuffer = HasBufferChars();
					}
				}
			} 
						
			return retVal;			
		} 

		/// <summary>
		/// This method provides putting the new line into 
		/// the stack of lines to be printed
		/// </summary>
		/// <param name="line">The text line which must be put 
		/// to the stack of lines to be printed</param>
		private void PutNextLine(string line)
		{
			if(_printMode == PrintTextMode.Continuous)
			{
				// An empty remainder means the line fitted completely, so nothing is buffered and
				// no blank line follows.
				if(line.Length > 0)
				{
					if(_buffer.Count == 0)
					{
						_buffer.Add(line);
					}
					else
					{
						// Overwriting index 0 keeps the buffer at one entry in this mode.
						_buffer[0] = line;
					}
				}
			}
			else if(_printMode == PrintTextMode.BannerLike)
			{
				// Empty remainders are stored too, so that row positions stay aligned with page
				// lines.
				if(_currentPageLine < _buffer.Count)
				{
					_buffer[_currentPageLine] = line;
				}
				else
				{
					_buffer.Add(line);
				}
			}
		}

		/// <summary>
		/// Makes an attempt to read a character from the printed file 
		/// without actually reading it
		/// </summary>	
		/// <returns>True if the method read a character
		/// from the printed file, buffer is not empty or a fetched line
		/// waits to be printed, otherwise false
		/// </returns>
		private bool HasMorePages()
		{
			int c = -1;

			try
			{
				// Any failure of Peek is treated as end of input.
				c = _sr.Peek();
			}
			catch(Exception)
			{
			}


			// A line already fetched for the next page counts too, even when the reader is at its
			// end.
			return c != -1 || _emptyBuffer || _stringToPrint != null;
		}

		private bool HasBufferChars()
		{					
			foreach(string text in _buffer)
			{
				if(text.Length > 0)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
		#region Drawing methods

		/// <summary>
		/// This methods provides drawing of the text which fits to the 
		/// clipping region of the printing page. This method returns the 
		/// part of the string which don't fit to the clipped area
		/// </summary>
		/// <param name="gfx">The Graphics of the printing document</param>
		/// <param name="text">Text to draw on the page</param>
		/// <param name="rectangle">Text bounds</param>
		/// <returns>A part of the text which doesn't fit to the clip region</returns>
		private string DrawTextLine(Graphics gfx, string text, RectangleF rectangle)
		{
			//brush used for drawing of the document text
			Brush textBrush = Brushes.Black;		
			//format of the text inside the rectangle
			StringFormat format = new StringFormat();
			//font used for drawing of the line numbers
			Font font = _printFont;

			#region Line number printing
			if(_printLineNumbers)
			{
				// These tests must match the ones used for drawing the text below. Only the sizes
				// are taken from the styled fonts. The monospace font keeps the line numbers
				// aligned.
				if((text.Length >= 5 && text.Substring(0, 5) == "STEP ") || text.Contains("INDEX:"))
				{
					font = new Font(FontFamily.GenericMonospace, _boldUnderlineFont.Size);
				}
				else if (text.Contains("CONDITIONS:") || text.Contains("TRUE ACTIONS:") || text.Contains("FALSE ACTIONS:") || text.Contains("PAUSE ACTIONS:"))
				{
					font = new Font(FontFamily.GenericMonospace, _underlineFont.Size);
				}
				else
				{
					font = new Font(FontFamily.GenericMonospace, _printFont.Size);
				}

				// The number is right-aligned in a width of 4. For example, 7 becomes "   7", and
				// numbers above 9999 widen the column.
				string lineNumber = string.Format("{0,4:G}", _currentLine);
				//draws the line number
				SizeF lineNumberSize = gfx.MeasureString(lineNumber, font, rectangle.Size, format);
				gfx.DrawString(lineNumber, font, textBrush, rectangle, format);
				font.Dispose();
				//moves the left edge of the rectangle, the right edge stays
				rectangle.X += lineNumberSize.Width + _printFont.Size;
				rectangle.Width -= lineNumberSize.Width + _printFont.Size;
			}
			#endregion
			
			//gets the end position of the text which fits to the clip region, in the font it is
			//drawn in
			int lineBreakPosition;
			//draws the text inside the rectangle
			if((text.Length >= 5 && text.Substring(0, 5) == "STEP ") || text.Contains("INDEX:")) 
			{
				lineBreakPosition = GetLineBreakCharPosition(gfx, text, rectangle, _boldUnderlineFont);
				gfx.DrawString(text, _boldUnderlineFont, textBrush, rectangle, format);
			}
			else if (text.Contains("CONDITIONS:") || text.Contains("TRUE ACTIONS:") || text.Contains("FALSE ACTIONS:") || text.Contains("PAUSE ACTIONS:"))
			{
				// Replacing each colon with a single space keeps the length unchanged, so
				// lineBreakPosition is still valid for the returned remainder.
				text = text.Replace(":", " ");
				lineBreakPosition = GetLineBreakCharPosition(gfx, text, rectangle, _underlineFont);
				gfx.DrawString(text, _underlineFont, textBrush, rectangle, format);
			}
			else
			{
				lineBreakPosition = GetLineBreakCharPosition(gfx, text, rectangle, _printFont);
				gfx.DrawString(text, _printFont, textBrush, rectangle, format);
			}
			
			// The whole text is drawn and clipped to the one-line rectangle. The part from the
			// break position onward is handed back for the next line.
			return text.Substring(lineBreakPosition);
		}

		/// <summary>
		/// Gets the index of the linebreaking character
		/// </summary>
		/// <param name="gfx">The Graphics of the printing document</param>
		/// <param name="text">Text to draw on the page</param>
		/// <param name="rectangle">Text bounds</param>		
		/// <param name="font">The font the text is drawn in</param>
		/// <returns>the position of break character which will break the 
		/// current string</returns>
		private int GetLineBreakCharPosition(Graphics gfx, string text,  RectangleF rectangle, Font font)
		{
			// Trailing spaces are included in the measured width, so spaces at the break take up
			// room like any other character.
			StringFormat format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
			
			// position the label text in the label bounds 
			int charsFittedInBounds;
			int linesFitted;
			// Measures how many characters can fit to the label
			gfx.MeasureString(text, font, rectangle.Size, 
				format, out charsFittedInBounds, out linesFitted);
			
			// The count takes in the spaces after the last word that fits, so the remainder
			// starts at the next word.
			return charsFittedInBounds;
		}

		/// <summary>
		/// Draws the header string at the top of the page
		/// </summary>
		/// <param name="gfx">The Graphics of the printing document</param>		
		/// <param name="rectangle">The header bounds</param>
		private void DrawHeader(Graphics gfx, RectangleF rectangle)
		{
			// Header stringformat
			StringFormat format = new StringFormat();
			// Header style
			string header = MakeHeaderFooterString(Header, ref format);

			gfx.DrawString(header, _headerFooterFont, Brushes.Black, rectangle, format);
			// Y coordinate of the line below the header text
			float linePosY = rectangle.Top + (_headerFooterFont.GetHeight(gfx) + 2);
			// Draws a line below the header text if this line doesn't exceeds the bounds 
			if(linePosY <= rectangle.Bottom)
			{
				gfx.DrawLine(_penHeaderFooterLine, rectangle.Left, linePosY, 
				rectangle.Right, linePosY);
			}
		}

		/// <summary>
		/// Draws the footer string at the bottom of the page
		/// </summary>
		/// <param name="gfx">The Graphics of the printing document</param>
		/// <param name="rectangle">The footer bounds</param>
		private void DrawFooter(Graphics gfx, RectangleF rectangle)
		{
			// Footer stringformat
			StringFormat format = new StringFormat();
			// Footer style
			string footer = MakeHeaderFooterString(Footer, ref format);

			// Text must be printed from the bottom of the page
			format.LineAlignment |= StringAlignment.Far;

			gfx.DrawString(footer, _headerFooterFont, Brushes.Black, rectangle, format);
			// y coordinate of the line above the filter text
			float linePosY	= rectangle.Bottom - (_headerFooterFont.GetHeight(gfx) + 2);
			// Draws a line above the footer text if this line doesn't exceeds the bounds
			if(linePosY >= rectangle.Top)
			{
				gfx.DrawLine(_penHeaderFooterLine, rectangle.Left, linePosY, 
					rectangle.Right, linePosY);
			}
		}
		#endregion

		/// <summary>
		/// Prepare string which used for printing in header or footer of the page 
		/// </summary>
		/// <param name="template">The style of the footer string</param>
		/// <param name="format">The stringformat which justified the footer or header text</param>
		/// <returns>The string which formed accordingly with the style rules</returns>
		private string MakeHeaderFooterString(string template, ref StringFormat format)
		{
			// Only the first occurrence of each alignment code is removed. When several codes are
			// given, centre overrides right, and right overrides left.
			string header = template;
			//text alignment
			// If "left align" style is specified out the instruction to 
			// place all next characters to the left corner of the rectangle
			// and removes this command 
			int styleIndex = header.IndexOf("&l");
			if(styleIndex != -1)
			{
				format.Alignment = StringAlignment.Near;
				header = header.Remove(styleIndex, 2);
			}
			// If "right align" style is specified out the instruction to 
			// place all next characters to the right corner of the rectangle
			// and removes this command
			styleIndex = header.IndexOf("&r");
			if(styleIndex != -1)
			{
				format.Alignment = StringAlignment.Far;
				header = header.Remove(styleIndex, 2);
			}
			// If "center align" style is specified out the instruction to 
			// place all next characters to the center corner of the rectangle 
			// and removes this command
			styleIndex = header.IndexOf("&c");
			if(styleIndex != -1)
			{
				format.Alignment = StringAlignment.Center;
				header = header.Remove(styleIndex, 2);
			}

			// The page number shown is 1-based and formatted with the current culture.
			header = header.Replace("&p", (_currentPageNumber+1).ToString());
			//file name 
			header = header.Replace(DEFAULT_HEADER, DocumentName);

			//date and time specificators
			DateTime now = DateTime.Now;
			styleIndex = 0;
			// Date and time codes must follow a "%", for example "%yyyy" for the four-digit year.
			// A "%" not followed by a listed code is dropped. Each pass removes the "%" it found,
			// so the loop ends.
			while((styleIndex = header.IndexOf("%")) != -1)
			{
				bool found = false;
				for(int i=0; i<_dateFormat.Length; i++)
				{
					string tempString = "%" + _dateFormat[i];
					if(styleIndex + tempString.Length <= header.Length &&
						header.Substring(styleIndex, tempString.Length) == tempString)
					{
						// expands the date or time specificator                    
						string formatChars = now.ToString(_dateFormat[i],
							DateTimeFormatInfo.InvariantInfo);
						// removes the specificator
						header = header.Remove(styleIndex, tempString.Length);
						// inserts the time and date instead of the specificator
						header = header.Insert(styleIndex, formatChars);
						found = true;
						break;
					}
				}
				if(!found)
				{
					header = header.Remove(styleIndex,1);
				}
			}
			return header;
		}
	}
}
