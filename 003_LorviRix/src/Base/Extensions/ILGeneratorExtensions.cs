using System.Reflection.Emit;

namespace LorviRix.Base.Extensions
{
    public static class ILGeneratorExtensions
    {
        /// <summary>
        /// Emits a load of each argument from index start on, count in all, with the shortest
        /// opcode for each index.
        /// </summary>
        public static void EmitLoadArgumentOpCodes(this ILGenerator il, int start, int count)
        {
            for (var index = start; index < start + count; index++)
            {
                switch (index)
                {
                    case 0: il.Emit(OpCodes.Ldarg_0); break;
                    case 1: il.Emit(OpCodes.Ldarg_1); break;
                    case 2: il.Emit(OpCodes.Ldarg_2); break;
                    case 3: il.Emit(OpCodes.Ldarg_3); break;
                    default:
                        if (index <= byte.MaxValue)
                            il.Emit(OpCodes.Ldarg_S, (byte)index);
                        else
                            il.Emit(OpCodes.Ldarg, (short)index);
                        break;
                }
            }
        }
    }
}
