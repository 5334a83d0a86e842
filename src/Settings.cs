/*
 * Saves and restores an object's public properties as XML under a Settings root, one element per
 * property, each written or read by an XmlSerializer built for that property's type. Loading pairs
 * elements with properties purely by position, so save and load must enumerate the same properties
 * in the same order. saveProperties is one such object.
 */
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace BrabeTra
{
	class Settings
	{
		/// <summary>
		/// Returns false and leaves Class untouched when the file is missing.
		/// </summary>
		public static bool ReadSettings( string ConfigFile, object Class )
		{
			if ( !File.Exists( ConfigFile ) )
			{
				return false;
			}
			else
			{
				Stream f = File.Open( ConfigFile, FileMode.Open );
				try
				{
					XmlReaderSettings rs = new XmlReaderSettings();
					rs.IgnoreWhitespace = true;
					// Prohibiting DTDs and dropping the resolver keeps parsing from expanding DTDs
					// or fetching external resources.
					rs.DtdProcessing = DtdProcessing.Prohibit;
					rs.XmlResolver = null;
					
					using ( XmlReader r = XmlReader.Create( f, rs ) )
					{
						r.ReadStartElement( "Settings" );
						
						foreach ( PropertyInfo p in Class.GetType().GetProperties() )
						{
							// Skips non-content nodes so Deserialize starts at the next property's
							// element.
							r.MoveToContent();
							XmlSerializer s = new XmlSerializer( p.PropertyType );
							object o = s.Deserialize( r );
							p.SetValue( Class, o, null );
						}
					}
					
					f.Close();
				}
				finally
				{
					if ( f != null )
						f.Dispose();
				}
				
				return true;
			}
		}
		
		public static void SaveSettings( string ConfigFile, object Class )
		{
			// FileMode.CreateNew throws if the file exists, hence the delete.
			if ( File.Exists( ConfigFile ) )
				File.Delete( ConfigFile );
				
			using ( Stream f = File.Open( ConfigFile, FileMode.CreateNew ) )
			{
				XmlWriterSettings ws = new XmlWriterSettings();
				ws.Indent = true;
				
				using ( XmlWriter w = XmlWriter.Create( f, ws ) )
				{
					w.WriteStartElement( "Settings" );
					
					foreach ( PropertyInfo p in Class.GetType().GetProperties() )
					{
						XmlSerializer s = new XmlSerializer( p.PropertyType );
						s.Serialize( w, p.GetValue( Class, null ) );
					}
					
					w.WriteEndElement();
				}
					
				f.Close();
			}
		}
	}
	
	class saveProperties
	{
		private bool _balon;
		private int _combo;
		private string[] _checkedOstan;
		
		public bool balon
		{
			get { return _balon; }
			set { _balon = value; }
		}
		
		public int combo
		{
			get { return _combo; }
			set { _combo = value; }
		}
		
		public string[] checkedOstan
		{
			get { return _checkedOstan; }
			set { _checkedOstan = value; }
		}
	}
}
