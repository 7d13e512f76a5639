// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): the delegates the program wraps HAL actions in.
using System.Collections.Generic;
using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.ZWaveHAL
{
	public delegate void ProcedureCaller<T1>(T1 a1);
	public delegate void ProcedureCaller<T1, T2>(T1 a1, T2 a2);
	public delegate void ProcedureCaller<T1, T2, T3>(T1 a1, T2 a2, T3 a3);
	public delegate void ProcedureCaller<T1, T2, T3, T4>(T1 a1, T2 a2, T3 a3, T4 a4);
	public delegate void ProcedureCaller<T1, T2, T3, T4, T5>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5);
	public delegate void ProcedureCaller<T1, T2, T3, T4, T5, T6>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6);
	public delegate void ProcedureCaller<T1, T2, T3, T4, T5, T6, T7>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7);
	public delegate void ProcedureCaller<T1, T2, T3, T4, T5, T6, T7, T8, T9>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9);
	public delegate void ProcedureCaller<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5, T6 a6, T7 a7, T8 a8, T9 a9, T10 a10, T11 a11, T12 a12);

	public delegate TResult FunctionCaller<TResult, T1>(T1 a1);
	public delegate TResult FunctionCaller<TResult, T1, T2>(T1 a1, T2 a2);
	public delegate TResult FunctionCaller<TResult, T1, T2, T3>(T1 a1, T2 a2, T3 a3);
	public delegate TResult FunctionCaller<TResult, T1, T2, T3, T4>(T1 a1, T2 a2, T3 a3, T4 a4);

	/// <summary>Returns the nodes selected in the program's node list.</summary>
	public delegate List<IDeviceInfo> GetSelectedNodes(bool excludeConnectedDevice);
}
