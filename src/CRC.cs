/*
 * Computes a table-driven reflected CRC-32 with polynomial 0xEDB88320 and a bitwise CRC-16 with
 * polynomial 0xA001. The static table is shared by every instance, so init_crc32_table must fill
 * it before crc32 is called.
 */
namespace UDPWiFi
{
	//// CRC-32 of the firmware image and CRC-16 (Modbus) of each package
	public class CRC
	{
		private static uint[] crc32table = new uint[256];

		public void init_crc32_table()
		{
			for ( uint i0 = 0 ; i0 < 256 ; i0++ )
			{
				uint crc = i0;
				for ( int i1 = 0 ; i1 < 8 ; i1++ )
				{
					crc = ( crc & 1 ) != 0 ? ( crc >> 1 ) ^ 0xEDB88320 : crc >> 1;
				}
				crc32table[i0] = crc;
			}
		}

		public uint crc32(byte[] buf, int offset, uint len)
		{
			uint crc = 0xFFFFFFFF;
			for ( uint i0 = 0 ; i0 < len ; i0++ )
			{
				crc = crc32table[( crc ^ buf[offset + i0] ) & 0xff] ^ ( crc >> 8 );
			}
			// Final inversion; over the bytes of "123456789" this gives the standard check value
			// 0xCBF43926.
			return crc ^ 0xFFFFFFFF;
		}

		public ushort CRC16(byte[] buf, int offset, int len)
		{
			ushort crc = 0xFFFF;
			for ( int i0 = offset ; i0 < offset + len ; i0++ )
			{
				crc ^= buf[i0];
				for ( int i1 = 0 ; i1 < 8 ; i1++ )
				{
					crc = ( crc & 1 ) != 0 ? (ushort)( ( crc >> 1 ) ^ 0xA001 ) : (ushort)( crc >> 1 );
				}
			}
			return crc;
		}
	}
}
