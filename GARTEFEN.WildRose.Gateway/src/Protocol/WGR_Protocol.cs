/*
 * Pattern-driven framing for a byte stream. Received bytes pile up in a buffer, and the configured
 * actions' match patterns are searched for in list order. The first action found is reported to a
 * registered callback, and then the buffer is trimmed through the end of that match. Reverse
 * decides whether the earliest or the latest occurrence is consumed. Bytes that match nothing stay
 * buffered and are searched again together with the next call's input.
 */
using GARTEFEN.WildRose;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.Gateway.Protocol
{
    public class WGR_ProtocolAction
    {
        public WGR_ProtocolAction(E_ProtocolAction action)
        {
            Action = action;
            MatchPattern = new WC_Buffer(0);
            AckPattern = new WC_Buffer(0);
        }

        public E_ProtocolAction Action { get; set; }
        public WC_Buffer MatchPattern { get; set; }
        public WC_Buffer AckPattern { get; set; }
    }

    ///////////////////////////////////////////////////////////////////////////////////////////
    public class WGR_SimpleProtocol : IWGR_Protocol
    {
        /// <summary>
        /// Search result: FindPos is where the pattern starts and NextPos the index just past it,
        /// both relative to the array scanned; a failed search leaves both at -1.
        /// </summary>
        public class SCANCONTEXT
        {
            public int FindPos;
            public int NextPos;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public bool Reverse { get; set; }

        ///////////////////////////////////////////////////////////////////////////////////////////
        private readonly List<WGR_ProtocolAction> _actions = new();
        /// <summary>
        /// Bytes carried over between Process calls; it is trimmed from the front only when some
        /// pattern matches.
        /// </summary>
        private readonly List<byte> _recvBuffer = new();

        ///////////////////////////////////////////////////////////////////////////////////////////
        private IWGR_ProtocolCallback? _callback = null;

        public WGR_SimpleProtocol()
        {
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        public void SetMatchCallback(IWGR_ProtocolCallback? callback = null)
        {
            _callback = callback;
        }

        /// <summary>
        /// The copy gets the same actions and Reverse setting but starts with an empty receive
        /// buffer and no callback, so each owner must register its own through SetMatchCallback.
        /// </summary>
        public IWGR_Protocol Clone()
        {
            var clone = new WGR_SimpleProtocol() { Reverse = Reverse };
            _actions.ForEach(clone.Add);
            return clone;
        }

        /// <summary>
        /// Builds a new action and copies both patterns into its buffers through WC_Buffer.Copy
        /// instead of keeping the caller's object.
        /// </summary>
        public void Add(WGR_ProtocolAction protocol)
        {
            var newAction = new WGR_ProtocolAction(protocol.Action);

            newAction.MatchPattern.Copy(protocol.MatchPattern);
            newAction.AckPattern.Copy(protocol.AckPattern);

            this._actions.Add(newAction);
        }

        public void Add(E_ProtocolAction action, byte[] matchPattern, byte[]? ackPattern)
        {
            var newAction = new WGR_ProtocolAction(action);
           
            newAction.MatchPattern.Set(matchPattern, 0, 0);
            if (ackPattern != null)
            {
                newAction.AckPattern.Set(ackPattern, 0, 0);
            }

            this._actions.Add(newAction);
        }


        /// <summary>
        /// Only the first length bytes of data are taken, so length must not exceed data.Length.
        /// Matching repeats until no action hits, so a chunk holding two terminators fires the
        /// callback twice in one call.
        /// </summary>
        public void Process(byte[] data, int length)
        {
            for (int i = 0; i < length; i++)
            {
                _recvBuffer.Add(data[i]);
            }

            while (_recvBuffer.Count > 0)
            {
                bool matched = false;
                // Actions are tried in the order they were added and the first hit wins, even when
                // a later action's pattern sits earlier: with actions END then X and buffer XEND,
                // END fires at 1 and the leading X is consumed with it.
                foreach (var pattern in _actions)
                {
                    SCANCONTEXT sc = new();
                    if (Reverse ? ReverseScan(_recvBuffer.ToArray(), _recvBuffer.Count, pattern, sc) :
                                  Scan(_recvBuffer.ToArray(), _recvBuffer.Count, pattern, sc))
                    {
                        // The callback runs before the trim, and FindPos indexes the buffer as it
                        // stood, not data. Example: buffer ABEND12 with pattern END gives FindPos
                        // 2 and NextPos 5; ABEND is removed and 12 waits for more input.
                        _callback?.OnMatched(pattern, sc.FindPos);
                        _recvBuffer.RemoveRange(0, sc.NextPos);

                        matched = true;
                        break;
                    }
                }

                if (!matched) break;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////
        static public bool Scan(byte[] data, int length, WGR_ProtocolAction action, SCANCONTEXT sc)
        {
            sc.FindPos = -1;
            sc.NextPos = -1;

            // An empty pattern is refused because it would match at index 0 with NextPos 0, so
            // Process would remove nothing and loop forever.
            if (action.MatchPattern.Length == 0 || length < action.MatchPattern.Length)
            {
                return false;
            }

            int patLen = action.MatchPattern.Length;
            byte[] matchData = action.MatchPattern.Buffer;

            // Byte-by-byte comparison at each start position from 0 up to length - patLen,
            // returning the earliest occurrence.
            for (int i = 0; i <= length - patLen; i++)
            {
                bool matched = true;
                for (int j = 0; j < patLen; j++)
                {
                    if (data[i + j] != matchData[j])
                    {
                        matched = false;
                        break;
                    }
                }

                if (matched)
                {
                    sc.FindPos = i;
                    sc.NextPos = i + patLen;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same search as Scan but from the last possible position down, so it returns the latest
        /// occurrence. With buffer ABAB and pattern AB, Scan gives FindPos 0 and NextPos 2 while
        /// this gives 2 and 4, so Process consumes the whole buffer with one callback instead of
        /// two.
        /// </summary>
        public static bool ReverseScan(byte[] data, int length, WGR_ProtocolAction action, SCANCONTEXT sc)
        {
            sc.FindPos = -1;
            sc.NextPos = -1;

            if (action.MatchPattern.Length == 0 || length < action.MatchPattern.Length)
            {
                return false;
            }

            int patLen = action.MatchPattern.Length;
            byte[] matchData = action.MatchPattern.Buffer;

            for (int i = length - patLen; i >= 0; i--)
            {
                bool matched = true;
                for (int j = 0; j < patLen; j++)
                {
                    if (data[i + j] != matchData[j])
                    {
                        matched = false;
                        break;
                    }
                }

                if (matched)
                {
                    sc.FindPos = i;
                    sc.NextPos = i + patLen;

                    return true;
                }
            }

            return false;
        }
    }
}
