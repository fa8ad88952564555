using CoreSystem.Basis;
using UnityEngine;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 颜色配置, read from DataConfig/ColorCfg.bytes.
    /// </summary>
    public class ColorCfgHelper : ColorCfg , IBinCfgLoader
    {
        private static ColorCfgHelper instance;
        public static ColorCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new ColorCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/ColorCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer();
        }

        /// <summary>
        /// A named colour; white when the name has none.
        /// </summary>
        public Color GetColor( string name )
        {
            string hex = null;
            if ( !colors_.TryGetValue( name, out hex ) || hex.Length < 6 )
            {
                return Color.white;
            }
            int rgb = System.Convert.ToInt32( hex.Substring( 0, 6 ), 16 );
            return new Color( ( rgb >> 16 & 0xff ) / 255f, ( rgb >> 8 & 0xff ) / 255f, ( rgb & 0xff ) / 255f, 1f );
        }

        /// <summary>
        /// The NGUI colour tag ("[rrggbb]") of a named colour (kept as RRGGBB or [RRGGBB]); white
        /// when the name has none.
        /// </summary>
        public string Get( string name )
        {
            string hex = null;
            if ( !colors_.TryGetValue( name, out hex ) || hex.Trim( '[', ']' ).Length < 6 )
            {
                hex = "ffffff";
            }
            return "[" + hex.Trim( '[', ']' ).Substring( 0, 6 ) + "]";
        }

        /// <summary>
        /// The NGUI colour tag ("[rrggbb]") of an item or servant quality: the colour named
        /// "品质" + quality, white when none is named.
        /// </summary>
        public string GetQualityColor( short quality )
        {
            string hex = null;
            if ( !colors_.TryGetValue( "品质" + quality, out hex ) || hex.Length < 6 )
            {
                hex = "ffffff";
            }
            return "[" + hex.Substring( 0, 6 ) + "]";
        }

        public void Prepare()
        {
        }
    }
}
