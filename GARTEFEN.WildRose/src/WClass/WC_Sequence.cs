using System.Threading;

namespace GARTEFEN.WildRose.WClass;

/// <summary>
/// auto-incremental generator
/// raw 값은 base ~ max이며 get 호출 시 순차적으로 순환됨
/// </summary>
public sealed class WC_Sequence
{
    private uint m_Sequence;

    private uint m_Add;
    private uint m_Base;
    private uint m_Max;
    private uint m_Span;

    /// <summary>
    /// get_sequence 로 받은 결과가 실제 보정된 값임
    /// </summary>
    public uint Sequence
    {
        get => GetSequence();
    }

    /// <summary>
    /// min = 1, max = uint, increment = 1
    /// </summary>
    public WC_Sequence(uint nMax = uint.MaxValue)
    {
        InitSequence(1, 1, nMax);
    }

    /// <summary>
    /// raw는 base -> max -> base ....
    /// </summary>
    /// <param name="nBase">시작 값, max 보다 클 수 없음</param>
    /// <param name="nIncrement">증감 값</param>
    public WC_Sequence(uint nBase, uint nIncrement = 1, uint nMax = uint.MaxValue)
    {
        InitSequence(nBase, nIncrement, nMax);
    }

    public void InitSequence(uint nBase, uint nIncrement, uint nMax)
    {
        m_Add = nIncrement;
        // Base and max are swapped if given in the wrong order, and both are at least 1. Example:
        // (10, 3) gives base 3, max 10.
        m_Base = System.Math.Max(System.Math.Min(nBase, nMax), 1);
        m_Max = System.Math.Max(System.Math.Max(nBase, nMax), 1);
        // Span is the count of values in the cycle. With base 1 and max uint.MaxValue it overflows
        // to 0, and GetSequence would then divide by zero.
        m_Span = (m_Max - m_Base) + 1;

        // The raw counter is an offset from base, not the value that is handed out.
        Volatile.Write(ref m_Sequence, 0);
    }

    public void SetSequence(uint nSequence)
    {
        nSequence = System.Math.Min(System.Math.Max(nSequence, m_Base), m_Max);
        // Stores the offset, so the next GetSequence returns the clamped value itself.
        nSequence -= m_Base;

        Volatile.Write(ref m_Sequence, nSequence);
    }

    public uint GetSequence()
    {
        // Gets the value before the add, atomically, so concurrent callers get distinct offsets.
        // The raw counter wraps at 2^32, which breaks the cycle unless span divides 2^32.
        var org = (uint)Interlocked.Add(ref System.Runtime.CompilerServices.Unsafe.As<uint, int>(ref m_Sequence), (int)m_Add) - m_Add;
        // Example: base 5, max 7, step 1 gives 5, 6, 7, 5, …
        return m_Base + (org % m_Span);
    }
}
