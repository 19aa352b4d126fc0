/*
 * Builds a character trie from the taboo word config and checks or masks text against it. Init
 * folds each word with ToDBC (fullwidth to ASCII, then lowercase), drops duplicates and adds the
 * word under a root in m_allDic keyed by its first character, so nothing matches until Init has
 * run. Check_user_name_isTaboo and PassString walk the roots over contiguous folded characters,
 * and PassString replaces the longest hit at each position with '*'. CheckIsTaboo goes through
 * Tree.CheckName instead, which lets other characters sit between a word's letters.
 */
using System;
using System.Collections.Generic;

namespace RalriDor
{
    public class TabooManager : SingletonStatic<TabooManager>
    {
        /// <summary>
        /// A trie node: c holds the node's character code, children are keyed by the next
        /// character's code, and bTaboo marks that a folded word ends here. For the words "ab" and
        /// "ac", the root for 'a' has two children, and both have bTaboo set.
        /// </summary>
        public class Tree
        {
            public TabooManager.Tree parent;
            public int c;
            public bool bTaboo;
            public Dictionary<int, TabooManager.Tree> children = new Dictionary<int, TabooManager.Tree>();

            public Tree(TabooManager.Tree p, int cc)
            {
                this.parent = p;
                this.c = cc;
            }

            /// <summary>
            /// selfIndex is the position of this node's character in name. Each call moves one
            /// character down, creating missing children, and the node reached at the last
            /// character gets bTaboo, so a one-character word marks its root node itself.
            /// </summary>
            public void AddChildTree(int selfIndex, string name)
            {
                if (selfIndex + 1 < name.Length)
                {
                    TabooManager.Tree treeChild;
                    if (!this.children.TryGetValue(name[selfIndex + 1], out treeChild))
                    {
                        treeChild = new TabooManager.Tree(this, name[selfIndex + 1]);
                        this.children[name[selfIndex + 1]] = treeChild;
                    }
                    treeChild.AddChildTree(selfIndex + 1, name);
                }
                else
                {
                    this.bTaboo = true;
                }
            }

            /// <summary>
            /// Scans name after index and follows the first character that is a child of this node,
            /// skipping any that are not. It returns true as soon as it reaches a word end and
            /// never backs up to try a later child.
            /// </summary>
            public bool CheckName(int index, string name)
            {
                TabooManager.Tree tree;
                for (int i = index + 1; i < name.Length; i++)
                {
                    if (this.FindChildTreeByChar(i, name, out tree))
                    {
                        if (tree.bTaboo)
                        {
                            return true;
                        }
                        return tree.CheckName(i, name);
                    }
                }
                return false;
            }

            private bool FindChildTreeByChar(int index, string name, out TabooManager.Tree child)
            {
                this.children.TryGetValue(name[index], out child);
                return !(child == null);
            }

            public Dictionary<int, TabooManager.Tree> GetChildTree()
            {
                return this.children;
            }
        }

        private static Comparison<string> se;
        private static Comparison<int> sf;

        /// <summary>
        /// Trie roots, one for each distinct first character of the folded words.
        /// </summary>
        private Dictionary<int, TabooManager.Tree> m_allDic = new Dictionary<int, TabooManager.Tree>();

        public TabooManager()
        {
        }

        public override void Init()
        {
            base.Init();
            Dictionary<uint, ResTabooWordItem> allItem = HydraStatic.ConfigFinder<ResTabooWordItem>.GetAll();
            Dictionary<uint, ResTabooWordItem>.Enumerator enumerator = allItem.GetEnumerator();
            TabooManager.Tree root = null;
            List<string> words = new List<string>();
            while (enumerator.MoveNext())
            {
                words.Add(this.ToDBC(enumerator.Current.Value.name));
            }
            Comparison<string> comparer = delegate (string key1, string key2)
            {
                return key2.CompareTo(key1);
            };
            // Sorting puts equal words next to each other, so the backward loop can drop
            // duplicates by comparing neighbours. Running it backward keeps RemoveAt from shifting
            // items not yet visited.
            words.Sort(comparer);
            for (int i = words.Count - 1; i > 0; i--)
            {
                if (words[i] == words[i - 1])
                {
                    words.RemoveAt(i);
                }
            }
            for (int j = 0; j < words.Count; j++)
            {
                // An empty word has no first character to key a root, so it is skipped.
                if (words[j].Length > 0)
                {
                    if (!this.m_allDic.TryGetValue(words[j][0], out root))
                    {
                        root = new TabooManager.Tree(null, words[j][0]);
                        this.m_allDic[words[j][0]] = root;
                    }
                    root.AddChildTree(0, words[j]);
                }
            }
        }

        /// <summary>
        /// Returns the existing child for cha, or adds and returns a new one. When there are no
        /// children the loop body never runs, so a child is always created in that case.
        /// </summary>
        private TabooManager.Tree GetTreeChild(TabooManager.Tree tree, char cha)
        {
            TabooManager.Tree child;
            for (int i = 0; i < tree.children.Count; i++)
            {
                if (tree.children.TryGetValue(cha, out child))
                {
                    return child;
                }
            }
            TabooManager.Tree newChild = new TabooManager.Tree(tree, cha);
            tree.children.Add(cha, newChild);
            return newChild;
        }

        /// <summary>
        /// Tries each position whose character is a root, then hands the rest of the string to
        /// CheckName. name is matched as given, without the ToDBC folding that the stored words
        /// had. A null name gets past the empty check and throws at name.Length.
        /// </summary>
        public bool CheckIsTaboo(string name)
        {
            bool result = false;
            if (name == string.Empty)
            {
                return false;
            }
            TabooManager.Tree treeChild = null;
            for (int i = 0; i < name.Length; i++)
            {
                if (this.m_allDic.TryGetValue(name[i], out treeChild) && treeChild.CheckName(i, name))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Works like CheckName but keeps scanning after a branch fails. The recursive call writes
        /// its stop position into cursorIndex, and the loop resumes one past that position.
        /// </summary>
        private bool MatchTabooName(TabooManager.Tree tree, int index, string name, out int cursorIndex)
        {
            TabooManager.Tree treeChild = null;
            cursorIndex = index + 1;
            while (cursorIndex < name.Length)
            {
                if (cursorIndex < name.Length && this.MatchChildTreeChar(tree, cursorIndex, name, out treeChild))
                {
                    if (treeChild.bTaboo)
                    {
                        return true;
                    }
                    if (index + 1 < name.Length && this.MatchTabooName(treeChild, cursorIndex, name, out cursorIndex))
                    {
                        return true;
                    }
                }
                cursorIndex++;
            }
            return false;
        }

        private bool MatchChildTreeChar(TabooManager.Tree tree, int index, string name, out TabooManager.Tree child)
        {
            tree.children.TryGetValue(name[index], out child);
            return !(child == null);
        }

        /// <summary>
        /// U+3000 becomes a space, and U+FF01 through U+FF5E drop by 65248. For example, U+FF21
        /// (65313) becomes 65, 'A', and ToLower then makes it 'a'. Characters are replaced one for
        /// one.
        /// </summary>
        private string ToDBC(string input)
        {
            char[] chars = input.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '\u3000')
                {
                    chars[i] = ' ';
                }
                else if (chars[i] > '\uFF00' && chars[i] < '\uFF5F')
                {
                    chars[i] = (char)(chars[i] - 65248);
                }
            }
            return new string(chars).ToLower();
        }

        /// <summary>
        /// Returns true when a contiguous run of folded characters spells a word. This includes
        /// one-character words, because their root node carries bTaboo.
        /// </summary>
        public bool Check_user_name_isTaboo(string name)
        {
            int i = 0;
            name = this.ToDBC(name);
            while (i < name.Length)
            {
                Dictionary<int, TabooManager.Tree> nodes = this.get_initial_tree();
                bool started = false;
                int start = i;
                string rest = name.Substring(i);
                for (int j = 0; j < rest.Length; j++)
                {
                    char c = rest[j];
                    TabooManager.Tree node = null;
                    if (nodes.TryGetValue(c, out node))
                    {
                        started = true;
                        nodes = node.GetChildTree();
                        if (node.bTaboo)
                        {
                            return true;
                        }
                    }
                    else if (!started)
                    {
                        nodes = this.get_initial_tree();
                        // Before the first trie hit, i moves one past each missed character. When
                        // a later character starts a match, i therefore holds that character's
                        // position.
                        i = start + j + 1;
                    }
                    else
                    {
                        // Once a match has started, a miss ends this attempt, so here no
                        // characters may sit between a word's letters.
                        break;
                    }
                }
                if (started)
                {
                    // Example with the word "ab" and the name "xac": the pass from 0 skips 'x'
                    // (i=1), starts at 'a' and breaks at 'c', and i++ starts the next pass at 2.
                    // When no match started, i already equals name.Length and the loop ends.
                    i++;
                }
            }
            return false;
        }

        /// <summary>
        /// Cuts content at its first newline. Matching runs on the folded copy while masking writes
        /// into content, so the masking relies on folding keeping each character at its position.
        /// </summary>
        public string PassString(string content)
        {
            if (content.Contains("\n"))
            {
                int index = content.IndexOf('\n');
                content = content.Remove(index);
            }
            List<int> masked = new List<int>();
            string folded = this.ToDBC(content);
            int i = 0;
            while (i < folded.Length)
            {
                Dictionary<int, TabooManager.Tree> nodes = this.get_initial_tree();
                bool started = false;
                int start = i;
                string rest = folded.Substring(i);
                List<int> longestMatch = new List<int>();
                List<int> matched = new List<int>();
                for (int j = 0; j < rest.Length; j++)
                {
                    char c = rest[j];
                    // A space after the first character is passed over without leaving the current
                    // node, so "a b" matches the word "ab".
                    if (c == ' ' && j != 0)
                    {
                        continue;
                    }
                    TabooManager.Tree node = null;
                    if (nodes.TryGetValue(c, out node))
                    {
                        started = true;
                        nodes = node.GetChildTree();
                        matched.Add(start + j);
                        if (node.bTaboo)
                        {
                            // The snapshot is retaken at each word end, so the longest word on the
                            // path wins. With "ab" and "abc" on "abcd", longestMatch grows from
                            // [0,1] to [0,1,2].
                            longestMatch = new List<int>(matched);
                        }
                        // A leaf node has nothing left to match, so the scan stops early.
                        if (nodes.Count == 0)
                        {
                            break;
                        }
                    }
                    else if (!started)
                    {
                        nodes = this.get_initial_tree();
                        i = start + j + 1;
                    }
                    else
                    {
                        // Any other character off the trie path ends the partial match.
                        break;
                    }
                }
                if (started)
                {
                    if (longestMatch.Count > 0)
                    {
                        // The next pass starts just past the match, so words overlapping it are
                        // not searched again.
                        i = longestMatch[longestMatch.Count - 1] + 1;
                    }
                    else
                    {
                        i++;
                    }
                }
                if (longestMatch.Count > 0)
                {
                    // The whole span of the match, spaces skipped inside it included.
                    for (int k = longestMatch[0]; k <= longestMatch[longestMatch.Count - 1]; k++)
                    {
                        masked.Add(k);
                    }
                }
            }
            Comparison<int> comparer = delegate (int key1, int key2)
            {
                return key1.CompareTo(key2);
            };
            masked.Sort(comparer);
            // Sorting puts equal indexes together so the backward loop can drop the duplicates.
            for (int k = masked.Count - 1; k > 0; k--)
            {
                if (masked[k] == masked[k - 1])
                {
                    masked.RemoveAt(k);
                }
            }
            if (masked.Count > 0)
            {
                char[] chars = content.ToCharArray();
                // Fills each flagged index, so clean folded between two separate matches stays.
                for (int l = 0; l < masked.Count; l++)
                {
                    // Writing into content rather than folded means unmatched characters keep
                    // their original case and width.
                    chars[masked[l]] = '*';
                }
                content = new string(chars);
            }
            return content;
        }

        private Dictionary<int, TabooManager.Tree> get_initial_tree()
        {
            return this.m_allDic;
        }
    }
}
