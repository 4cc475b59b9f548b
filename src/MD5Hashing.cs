/*
 * Hashes strings with MD5 and returns the digest as lowercase hex; serial numbers are compared
 * against this form.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace WordSearcher
{
    public sealed class MD5Hashing
    {
        /// <summary>
        /// Created once and shared by every call.
        /// </summary>
        static MD5 md5 = MD5.Create();

        /// <summary>
        /// Private, so the class is used only through its static methods.
        /// </summary>
        MD5Hashing()
        {
        }


        /// <summary>
        /// 使用md5算法把字符串进行hash运算
        /// </summary>
        /// <param name="sourceString">要进行运算的原始字符串</param>
        /// <returns>hash运算后的结果</returns>
        public static string HashString(string sourceString)
        {
            return HashString(Encoding.UTF8, sourceString);
        }

        /// <summary>
        /// 使用md5算法把字符串进行hash运算
        /// </summary>
        /// <param name="encode">字符串编码方式</param>
        /// <param name="sourceString">要进行运算的原始字符串</param>
        /// <returns>hash运算后的结果</returns>
        public static string HashString(Encoding encode, string sourceString)
        {
            byte[] data = md5.ComputeHash(encode.GetBytes(sourceString));
            StringBuilder buf = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // x2 gives two lowercase hex digits per byte, so the 16-byte digest becomes 32
                // characters.
                buf.Append(data[i].ToString("x2"));
            }

            return buf.ToString();
        }


    }
}
