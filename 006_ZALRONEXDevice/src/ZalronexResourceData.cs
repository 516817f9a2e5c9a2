/*
 * Pairs a resource type with the bytes decoded from the device reply.
 */
using System;

namespace ZALRONEX.Device
{
	public class ZalronexResourceData
	{
		public ZalronexResourceTypeE ResourceType;
		public Byte[] DataBytes;
	}
}
