/*
 * Reads a CipherLab serial number through reflection, loading SystemCE_Net.dll at call time
 * instead of binding to it at compile time. SerialNumber creates the Member object and a nested
 * SysInfo object, calls GetSysInfo, then reads the SerialNum field. A missing library, type,
 * method or field throws, and ShouldUse treats that as false.
 */
using System;
using System.Reflection;
using Lorrerio.DeviceInfo.Info.Scanner;
using Lorrerio.DeviceInfo.Info.System;
using Lorrerio.DeviceInfo.Info.Battery;


namespace Lorrerio.DeviceInfo.Info
{
	class CipherLabWCEDevice : Device
	{
		private readonly string _library = "SystemCE_Net.dll";
		
		public CipherLabWCEDevice()
		{
			Type = DeviceType.Cipherlab;
		}

		#region add SystemCE_Net dynamical 

		private Type GetMemberClassType() 
		{
			Assembly assembly = Assembly.LoadFrom(_library);
			return assembly.GetType("Cipherlab.SystemAPI.Member");
		}

		#endregion

		public override string SerialNumber()
		{

			Type memberType = GetMemberClassType();
			object memberObject = Activator.CreateInstance(memberType);
			
			//Marhall Class
			Type sysInfoType = memberType.GetNestedType("SysInfo", BindingFlags.Public | BindingFlags.Static);
			object sysInfoObject = Activator.CreateInstance(sysInfoType);
			object[] parameters = new object[] { sysInfoObject };
			
			//Invoke method
			MethodInfo GetSysInfoMethod = memberType.GetMethod("GetSysInfo");
			GetSysInfoMethod.Invoke(memberObject, parameters);
			// Reflection writes a by-ref argument back into the array, so the filled SysInfo must
			// be taken from parameters[0].
			sysInfoObject = parameters[0];
			
			//Get SerialNum field
			 FieldInfo SerialNumFieldInfo = sysInfoObject.GetType().GetField("SerialNum");
			
			//Get value
			return SerialNumFieldInfo.GetValue(sysInfoObject).ToString();
		}
	}
}
