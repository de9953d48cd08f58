/*
 * Makes random passwords for the entry selected when the generator is created. The constructor
 * repeats the expanded characters until the pool is at least MaxLength long. Next shuffles the
 * whole pool with a Fisher–Yates shuffle driven by a cryptographic random source, reshuffles until
 * the letter rules hold, and returns a prefix of random length. Characters are drawn from the pool
 * without replacement, so a character appears at most as many times as it occurs in the pool.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PasswordButtons
{
    internal class GeneratePassword
    {
        private static readonly RNGCryptoServiceProvider rng=new RNGCryptoServiceProvider();
        private Password password;
        private string concatedExpandedChars;

        public string Next()
        {
            bool loop=true;

            // With MinLength 6 and MaxLength 8, NextRandom(3) gives 0 to 2, so the length is 6 to
            // 8.
            int genLength=password.MinLength+NextRandom(password.MaxLength+1-password.MinLength);
            StringBuilder sb=new StringBuilder(concatedExpandedChars);

            // パスワード文字列をランダムに入れ替え、
            // 条件を満たさないパスワードになったら入れ替えをやり直し。

            while(loop) {
                for(int i=sb.Length-1;i>0;i--) {
                    int j=NextRandom(i+1);
                    char temp=sb[i];
                    sb[i]=sb[j];
                    sb[j]=temp;
                }
                loop=false;

                if(password.FirstCharAlpha) {
                    if(!CharUtil.IsAlpha(sb[0])) {
                        loop=true;
                    }
                }
                // Runs only when the first-character test passed; it needs at least one non-letter
                // within the first genLength characters, since only those are returned.
                if(password.AllCharsNotAlpha && !loop) {
                    loop=true;
                    for(int i=0;i<genLength;i++) {
                        if(!CharUtil.IsAlpha(sb[i])) {
                            loop=false;
                            break;
                        }
                    }
                }
            }

            sb.Length=genLength;
            return sb.ToString();
        }

        /// <summary>
        /// Rejection sampling: limit is the largest multiple of maxValue not above uint.MaxValue,
        /// so the remainder is uniform. For maxValue 3, limit is uint.MaxValue itself, and only
        /// that one value is redrawn.
        /// </summary>
        private static int NextRandom(int maxValue)
        {
            if(maxValue<0) {
                throw new ArgumentOutOfRangeException("maxValue");
            }
            // A range of 0 or 1 has one outcome, so no random bytes are used.
            if(maxValue<=1) {
                return 0;
            }
            byte[] buf=new byte[4];
            uint limit=uint.MaxValue-(uint.MaxValue%(uint)maxValue);
            uint value;
            do {
                rng.GetBytes(buf);
                value=BitConverter.ToUInt32(buf,0);
            } while(value>=limit);
            return (int)(value%(uint)maxValue);
        }

        public GeneratePassword()
        {
            password=Config.Value.Password.SelectedItem;
            // A 36-character set with MaxLength 8 is used once; "ab" with MaxLength 8 becomes
            // "abababab".
            StringBuilder sb=new StringBuilder(password.MaxLength+password.ExpandedChars.Length);
            while(password.MaxLength>sb.Length) {
                sb.Append(password.ExpandedChars);
            }
            concatedExpandedChars=sb.ToString();
        }
    }
}
