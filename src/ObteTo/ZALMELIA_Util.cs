/*
 * Copies bytes between a managed byte array and unmanaged memory in either direction, using a
 * byte-pointer loop. Each direction checks the count against the array first, shows a message box
 * and returns false if the array is too short.
 */
using System;
using System.Windows.Forms;

namespace ObteTo
{
	public class ZALMELIA_Util
	{
		//  ***********************************************
		//  * Copies a Byte array to unmanaged memory     *
		//  ***********************************************
		public static unsafe bool CopyByteArrayToIntPtr(byte[] ByteArray, IntPtr DestPtr, int Numbytes)
		{
			// Only the array length is checked, so 5 bytes against a 4-byte array fails. A zero or
			// negative count passes and copies nothing.
			if (Numbytes > ByteArray.Length)
			{
				MessageBox.Show("Byte Array length too short", "ZALMELIA_Util");
				return false;
			}

			byte* pSrcByte = (byte*)DestPtr;

			// The pointer advances one byte per iteration, writing consecutive addresses.
			for (int i = 0; i < Numbytes; i++)
				*pSrcByte++ = ByteArray[i];

			return true;
		}

		//  ***********************************************
		//  * Copies unmanaged memory to a Byte array     *
		//  ***********************************************
		public static unsafe bool CopyIntPtrToByteArray(IntPtr SrcPtr, byte[] ByteArray, int Numbytes)
		{
			if (Numbytes > ByteArray.Length)
			{
				MessageBox.Show("Byte Array length too short", "ZALMELIA_Util");
				return false;
			}

			byte* pSrcByte = (byte*)SrcPtr;

			// Reads consecutive bytes from the source pointer into the array starting at index
			// zero.
			for (int i = 0; i < Numbytes; i++)
				ByteArray[i] = *pSrcByte++;

			return true;
		}
	}
}
