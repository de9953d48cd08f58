/*
 * Describes one password rule: a name, a length range, allowed characters, and two letter rules.
 * Setting Chars recomputes ExpandedChars: plain text is used as it is, while text starting with
 * "exp:" is expanded from a bracket syntax into a literal character list. The full constructor
 * checks the result and throws ArgumentException. XmlSerializer uses the parameterless constructor
 * and sets Chars through the property, so ExpandedChars is filled on load without those checks.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PasswordButtons
{
    public class Password
    {
        public string Name;
        public int MinLength;
        public int MaxLength;
        public bool FixedLength;
        private string chars;
        private string expandedChars;
        public bool FirstCharAlpha;
        public bool AllCharsNotAlpha;

        public string Chars {
            get { return chars; }
            set { chars=value; expandedChars=GetExpandedChars(value); }
        }
        [XmlIgnore]
        public string ExpandedChars { get { return expandedChars; } }

        /// <summary>
        /// "[a-z0-9]" appends ranges, "[^...]" removes the first occurrence of each listed
        /// character from what has been built so far, "^c" removes one c, "\d", "\w" and "\W" are
        /// replaced by "[0-9]", "[a-z]" and "[A-Z]", and "\x" appends x as a literal.
        /// "exp:[a-z][0-9][^il1]" gives 26+10-3 = 33 characters. Syntax that runs past the end
        /// returns null.
        /// </summary>
        public static string GetExpandedChars(string chars)
        {
            const string prefix="exp:";

            Dictionary<char,string> dic=new Dictionary<char,string>() {
                { 'd',"[0-9]" },
                { 'w',"[a-z]" },
                { 'W',"[A-Z]" },
            };
            StringBuilder sb;
            char c,c2;
            int i;

            // The prefix match ignores case, so "EXP:" also works.
            if(!chars.StartsWith(prefix,StringComparison.CurrentCultureIgnoreCase)) {
                return chars;
            }
            chars=chars.Substring(prefix.Length);

            sb=new StringBuilder(1024);
            try {
                for(i=0;i<chars.Length;i++) {
                    if(chars[i]=='\\') {
                        c=chars[i+1];
                        if(dic.ContainsKey(c)) {
                            // The class text is spliced into the input, and i is stepped back so
                            // that the loop's i++ lands on the inserted "[".
                            chars=chars.Remove(i,2).Insert(i,dic[c]);
                            i--;
                            continue;
                        }
                        else {
                            sb.Append(c);
                            i++;
                            continue;
                        }
                    }
                    else if(chars[i]=='^') {
                        i++;
                        // Only one occurrence is removed: "exp:aaa^a" gives "aa".
                        int index=sb.ToString().IndexOf(chars[i]);
                        if(index>=0) {
                            sb.Remove(index,1);
                        }
                        continue;
                    }
                    else if(chars[i]=='[') {
                        i++;
                        bool exclude=(chars[i]=='^');
                        if(exclude) {
                            i++;
                        }
                        StringBuilder sb2=new StringBuilder(256);
                        while(true) {
                            if(chars[i]==']') {
                                break;
                            }
                            c=GetNextChar(chars,ref i);
                            i++;
                            if(chars[i]=='-') {
                                i++;
                                c2=GetNextChar(chars,ref i);
                                i++;
                                // "a-c" adds "abc"; a reversed range such as "c-a" adds nothing.
                                for(char c3=c;c3<=c2;c3++) {
                                    sb2.Append(c3);
                                }
                            }
                            else {
                                sb2.Append(c);
                            }
                        }
                        if(exclude) {
                            string s=sb2.ToString();
                            for(int j=0;j<s.Length;j++) {
                                c=s[j];
                                int index=sb.ToString().IndexOf(c);
                                if(index>=0) {
                                    sb.Remove(index,1);
                                }
                            }
                        }
                        else {
                            sb.Append(sb2);
                        }
                        continue;
                    }
                    sb.Append(GetNextChar(chars,ref i));
                }
            }
            catch(IndexOutOfRangeException) {
                return null;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Inside brackets, "\]" and "\-" are read as literal characters; i is left on the
        /// character returned.
        /// </summary>
        private static char GetNextChar(string s,ref int i)
        {
            if(s[i]=='\\') {
                i++;
            }
            return s[i];
        }

        public Password(string name,int minLength,int maxLength,bool fixedLength,string chars,bool firstCharAlpha,bool allCharsNotAlpha)
        {
            Name=name;
            MinLength=minLength;
            MaxLength=maxLength;
            FixedLength=fixedLength;
            Chars=chars;
            FirstCharAlpha=firstCharAlpha;
            AllCharsNotAlpha=allCharsNotAlpha;

            // Checks run in order: a syntax error, then fewer than two characters, then the letter
            // rules, judged by CharUtil.IsAlpha.
            if(expandedChars==null) {
                throw new ArgumentException("拡張書式の構文に誤りがあります。");
            }
            if(expandedChars.Length<2) {
                throw new ArgumentException("使用文字は2文字以上にしてください。");
            }
            if(firstCharAlpha) {
                bool hasAlpha=expandedChars.Any(c => CharUtil.IsAlpha(c));
                if(!hasAlpha) {
                    throw new ArgumentException("[先頭文字をアルファベットにする]を有効にする場合は、\n"
                        + "アルファベットを1文字以上使用してください。");
                }
            }
            if(allCharsNotAlpha) {
                bool allAlpha=expandedChars.All(c => CharUtil.IsAlpha(c));
                if(allAlpha) {
                    throw new ArgumentException("[すべての文字をアルファベットにしない]を有効にする場合は、\n"
                        + "アルファベット以外の文字を1文字以上使用してください。");
                }
            }
        }

        public Password()
        {
        }
    }
}
