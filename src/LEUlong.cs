/*
 * Holds an unsigned 64-bit value in a class, reads and writes it as eight stream bytes, returns it
 * as decimal text, and changes it in place with arithmetic on another LEUlong or an int.
 */
using System.IO;
///<summary>
///功能描述:64位C#与lua交互类
///</summary>
public class LEUlong
{
    public ulong ulValue;
    public LEUlong()
    {
        ulValue = 0;
    }
    public LEUlong( BinaryReader br )
    {
        ulValue = br.ReadUInt64();
    }
    public static string ReadUInt64( BinaryReader br )
    {
        return new LEUlong( br ).ToString();
    }
    public void Write( BinaryWriter bw )
    {
        bw.Write( ulValue );
    }
    /// <summary>
    /// new hides object.ToString rather than overriding it, so calls made through an object
    /// reference don't reach this method.
    /// </summary>
    public new string ToString( )
    {
        return ulValue.ToString( );
    }
    public void AddFor64( LEUlong i64)
    {
        ulValue += i64.ulValue;
    }
    public void AddFor32( int i)
    {
        // In an unchecked context a negative int converts to a huge ulong, so AddFor32(-1) wraps
        // around and subtracts one.
        ulValue += (ulong)i;
    }
    public void MinusFor64( LEUlong i64)
    {
        ulValue -= i64.ulValue;
    }
    public void MinusFor32( int i)
    {
        ulValue -= (ulong)i;
    }
    public void MulFor64( LEUlong i64 )
    {
        ulValue *= i64.ulValue;
    }
    public void MulFor32( int i )
    {
        ulValue *= (ulong)i;
    }
    public void DivFor64( LEUlong i64 )
    {
        ulValue /= i64.ulValue;
    }
    public void DivFor32( int i )
    {
        // Dividing by zero throws.
        ulValue /= (ulong)i;
    }
}
