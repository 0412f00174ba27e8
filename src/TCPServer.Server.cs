/*
 * Runs the host side of a two-port TCP link to one client: one port carries game traffic, the
 * other a side channel of text messages shared with the main form. On the game port, each received
 * message is a zero-terminated header naming a ServerRequestMessage, sometimes followed by XML.
 * EndReceive answers each one with a gzip-compressed reply ended by the EndOfMessage byte, and
 * EndSend posts the next receive. Requests the server needs to make are queued by
 * SetServerMessageToSend and handed out when the client polls, or sent at once while the client
 * waits on a game-controller call it started. Their answers are matched against the
 * clientResponsesExpected stack, and callers can wait on that through ClientResponded, while the
 * respondbufferFree semaphore keeps the overlapping writers of respondbuffer apart. The
 * information port runs a simpler receive-and-reply loop that trades zero-separated strings with
 * the main form on its UI thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Xml;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    
    // ***************************************************************************************
     // Class: TCPServer
     //
     // Description: This class is responsible for sending and receiving messages to/from the 
    //              TCP client
    // ***************************************************************************************
    class TCPServer  
    {
        #region "Private Datamembers"
         /// <summary>
         /// Game connection: every game message is received and answered on acceptedSocket, and
         /// listenSocket posts only one accept, so a single game client is served.
         /// </summary>
         private Socket acceptedSocket; 
         private Socket listenSocket;

         /// <summary>
         /// Information-port pair: after each socket error on the information channel,
         /// infoListenSocket accepts again and informationSocket is replaced.
         /// </summary>
         private Socket infoListenSocket;
         private Socket informationSocket;
        #endregion

        #region "Private Datamembers"
        // Receive and Send byte arrays
        private byte[] receivebuffer;
        /// <summary>
        /// Holds each outgoing game reply, first uncompressed and then overwritten with its gzip
        /// form plus the EndOfMessage byte. EndReceive and SetServerMessageToSend both write it, so
        /// respondbufferFree must be held around every write until the send completes.
        /// </summary>
        private byte[] respondbuffer;

        /// <summary>
        /// The information buffers are 500 bytes, which caps what one info request or one info
        /// reply can carry.
        /// </summary>
        private byte[] receiveInfobuffer;
        private byte[] respondInfobuffer;

        /// <summary>
        /// Headers the client may send on the game port. GetServerMessageFromHeader matches them by
        /// member name, so renaming a member changes which header text is recognised, and any text
        /// it cannot match is treated as Polling.
        /// </summary>
        public enum ServerRequestMessage
        {
            // Message Headers - same as queries below
            Polling = 0,

            GetCurrentGameState = 1,
            /// <summary>
            /// From here to AskForBreakThroughOptionReturn the members are the client's answers to
            /// requests the server sent, checked against clientResponsesExpected.
            /// AskAttackerToAssignLosses is the exception: EndReceive handles it as a client
            /// request.
            /// </summary>
            AskForDefenderOptionsReturn,
            DoDefenderCombatReturn,
            AskAttackerToAssignLosses,
            AssignLossesReturn,
            CounterAttackReturn,
            StratWarfareReturn,
            DoStrategicUBoatWarfareReturn,
            ProductionMovesReturn,
            boolReturn,
            MovesReturn,
            AskForGSUCombatCasualtiesReturn,
            AskForBreakThroughOptionReturn,

            /// <summary>
            /// Requests the client makes for the game controller to run; EndReceive answers each
            /// one only after the controller call returns.
            /// </summary>
            DetermineStrategicWarInterception,
            AskForNewCountryDeployment,
            AskForNavalInterception,
            ReportForNavalInterception,
            AskDefenderForDefenderOptions,
            AskDefenderForRetreatBeforeCombatMoves,
            AskForGSUCombatCasualties,
            DoDefenderCombat,
            DoDefenderBreakThroughCombat,
            AskDefenderToAssignLosses,
            AskDefenderForCounterAttack
        }

        /// <summary>
        /// The game and information channels listen on adjacent ports on every local IPv4 address.
        /// </summary>
        public const int EENET_Port = 5271;
        public const int EENET_InformationPort = 5272;
        /// <summary>
        /// Appended after each compressed game reply to mark where it ends; information replies do
        /// not use it.
        /// </summary>
        public const Char EndOfMessage = (char)64;

        private GameController currentGameController;

        // Dealing with server initiated requests
        private ServerMessage serverMessageToSend;
        /// <summary>
        /// Reply types the client still owes, used as a stack. SetServerMessageToSend pushes and
        /// ProcessClientMessageReturn accepts and pops only the newest entry, so nested requests
        /// must be answered newest first.
        /// </summary>
        private List<ServerRequestMessage> clientResponsesExpected;

        /// <summary>
        /// Last XML message parsed from the client. It is set both by answers to server requests
        /// and by client-initiated requests, and a thread waiting on ClientResponded can read the
        /// answer here once that returns true.
        /// </summary>
        private ClientMessage clientMessageReceived;
        public ClientMessage ClientMessageReceived
        {
            get { return clientMessageReceived; }
        }

        /// <summary>
        /// Set when the game socket is accepted; nothing in this class sets it back to false.
        /// </summary>
        private bool connected = false;
        /// <summary>
        /// True only while EndReceive is inside a game-controller call that a client request
        /// started. During that time SetServerMessageToSend sends at once instead of queueing,
        /// because the client is waiting on that request's reply rather than polling.
        /// </summary>
        private bool clientIsExpectingResponse = false;

        /// <summary>
        /// Set by ConnectionLost. It makes ClientResponded report every reply as received and ends
        /// the wait loop in SetServerMessageToSend, so threads blocked on the client can unwind.
        /// </summary>
        private bool exiting = false;

        // Taken while a reply is written into respondbuffer and given back once it is sent, so a
        // reply is never overwritten before it has gone out.
        private SemaphoreSlim respondbufferFree = new SemaphoreSlim(1);

        #endregion

        #region "Class creation/destruction"

         /// <summary>
         /// Binds both ports here, but listening only starts in Start, so a port that is already in
         /// use fails at construction with a SocketException.
         /// </summary>
         public TCPServer(GameController currentGameController)   
        { 
            this.clientResponsesExpected = new List<ServerRequestMessage>();
            this.serverMessageToSend = null;

            this.currentGameController = currentGameController;

            // Each game buffer is 204800 bytes. A client message, and each reply before and after
            // compression, must fit in that space, or the encode or copy into it fails.
            receivebuffer = new byte[204800];
            respondbuffer = new byte[204800];

            receiveInfobuffer = new byte[500];
            respondInfobuffer = new byte[500];

            listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp); 
            IPAddress hostip = IPAddress.Any;
            IPEndPoint endpoint = new IPEndPoint(hostip, EENET_Port); 
            listenSocket.Bind(endpoint);

            infoListenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint infoendpoint = new IPEndPoint(hostip, EENET_InformationPort);
            infoListenSocket.Bind(infoendpoint);

         }
        #endregion

         /// <summary>
         /// Returns false while a reply of the given type is still on clientResponsesExpected, so a
         /// caller can poll it after queueing a request. It returns true once
         /// ProcessClientMessageReturn has popped that type, or once exiting is set. If the same
         /// type is awaited twice, it stays false until both entries are gone.
         /// </summary>
         public bool ClientResponded(ServerRequestMessage clientResponseExpected)
         {
             if (exiting)
                 return true;
             else if (clientResponsesExpected.Contains(clientResponseExpected))
                 return false;
             else
                 return true;            
         }

         public bool Connected
         {
             get { return connected; }
         }

        #region "State setup"
         /// <summary>
         /// Each port listens with a backlog of 1 and posts a single accept. The game port never
         /// accepts again, and the information port accepts again only after a socket error.
         /// </summary>
         public void Start()
         {
             listenSocket.Listen(1);
             listenSocket.BeginAccept(new AsyncCallback(EndAccept), null);

             // A failure on the information port is logged rather than thrown, so the game port
             // keeps working without it.
             try
             {
                 infoListenSocket.Listen(1);
                 infoListenSocket.BeginAccept(new AsyncCallback(EndAcceptInformation), null);
             }
             catch (SocketException e)
             {
                 Console.WriteLine("Problem with information socket" + e.ToString());
             }
         }
        #endregion

         /// <summary> 
         /// Reads the whole stream into the buffer, 100 bytes at a time
         /// </summary> 
         private int ReadAllBytesFromStream(Stream stream, byte[] buffer)
         {
             // Each read asks for 100 bytes at the current offset, so the buffer needs 100 free
             // bytes past the data read so far; otherwise Read rejects the range. The return value
             // equals the final offset.
             int offset = 0;
             int totalBytesRead = 0;
             int bytesRead;
             
             // Read returns 0 only at the end of the stream, which ends the loop; each pass copies
             // at most 100 bytes.
             while ((bytesRead = stream.Read(buffer, offset, 100)) != 0)
             {
                 offset += bytesRead;
                 totalBytesRead += bytesRead;                 
             }

             return totalBytesRead;
         }


        #region "Connection process"
        private void EndAccept(IAsyncResult ar)
        {
            // Obtains socket from client
            this.acceptedSocket = this.listenSocket.EndAccept(ar);
            this.connected = true;

            // And now we're open for business, so initiate receiving from socket
            receivebuffer.Initialize(); 
            // A null state tells EndReceive that this receive starts a new message rather than
            // continuing a partial one.
            this.acceptedSocket.BeginReceive(receivebuffer, 0, receivebuffer.Length, SocketFlags.None, new AsyncCallback(EndReceive), null);

            
            
        }

        private void EndAcceptInformation(IAsyncResult ar)
        {
            try
            {

                // Obtains socket from client
                this.informationSocket = this.infoListenSocket.EndAccept(ar);

                // And now we're open for business, so initiate receiving from socket
                receiveInfobuffer.Initialize();
                // Starts the information loop: each receive leads to exactly one reply, and
                // EndSendInformation posts the next receive.
                this.informationSocket.BeginReceive(receiveInfobuffer, 0, receiveInfobuffer.Length, SocketFlags.None, new AsyncCallback(EndReceiveInformation), null);
               
            } 
            catch(SocketException e)
            {
                // On a socket error the information connection is dropped and a new accept is
                // posted, so the client can reconnect on that port without touching the game port.
                informationSocket.Disconnect(true);
                infoListenSocket.BeginAccept(new AsyncCallback(EndAcceptInformation), null);
                Console.WriteLine("Problem with information socket" + e.ToString());
            }
        }

        /// <summary>
        /// Delegates used with Control.Invoke, so the form calls run on the UI thread when a socket
        /// callback arrives on another thread.
        /// </summary>
        delegate void EEMainFormQueueMessagesCallback(EuropeEngulfedNETForm form, List<string> listMessages);
        void QueueMessagesCallback(EuropeEngulfedNETForm form, List<string> messages)
        {
            form.QueueInfoMessages(messages);
        }
        delegate List<string> EEMainFormGetMessagesCallback(EuropeEngulfedNETForm form);
        List<string> GetMessagesCallback(EuropeEngulfedNETForm form)
        {
            return form.GetInfoMessagesToSend();
        }
        /// <summary>
        /// An information request is a header ended by a zero byte, followed by zero-terminated
        /// text messages for the form; the header's text is not inspected. For example, with the
        /// bytes H,D,R,0,h,i,0 and 7 received, the header scan stops at index 3, so messages start
        /// at index 4 and the first reads "hi". The index then moves to 4 + 2 + 1 = 7, which ends
        /// the loop. The reply is the OK name, a zero, then the form's outgoing messages, each
        /// followed by a zero.
        /// </summary>
        private void EndReceiveInformation(IAsyncResult ar)
        {
            Int32 bytesReceived;

            try
            {
                bytesReceived = informationSocket.EndReceive(ar);
                string clientMessage;

                // Get header
                int headerEndByte = 0;
                while (receiveInfobuffer[headerEndByte] != 0)
                {
                    headerEndByte++;
                    if (headerEndByte >= receiveInfobuffer.Length)
                        break;
                }
                // Steps past the header's zero so the index points at the first message.
                headerEndByte++;


                // A request that carries only a header still gets a reply, including any outgoing
                // messages.
                if (headerEndByte < bytesReceived)
                {
                    List<string> messages = new List<string>();
                    // process the received messages separated by a '\0' character
                    while (headerEndByte < bytesReceived)
                    {
                        int receivedMessageEndByte = headerEndByte;
                        // Scans to the zero that ends this message; the cap stops the scan at the
                        // end of the buffer if no zero is found.
                        while (receiveInfobuffer[receivedMessageEndByte] != 0)
                        {
                            receivedMessageEndByte++;
                            if (receivedMessageEndByte >= receiveInfobuffer.Length)
                                break;
                        }

                        // Find end point of message
                        clientMessage = Encoding.ASCII.GetString(receiveInfobuffer, headerEndByte, receivedMessageEndByte - headerEndByte);

                        // send this to form to display
                        if (clientMessage.Length > 0)
                            messages.Add(clientMessage);

                        // Move to next message (still appened with 0)
                        headerEndByte += clientMessage.Length + 1;
                    }

                    // Invoke runs synchronously, so this socket thread waits until the form has
                    // queued the whole batch.
                    if (messages.Count > 0)
                    {
                        // Need to be on right thread
                        if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
                        {
                            EEMainFormQueueMessagesCallback d = new EEMainFormQueueMessagesCallback(QueueMessagesCallback);
                            EuropeEngulfedNETForm.MainForm.Invoke(d, new object[] { EuropeEngulfedNETForm.MainForm, messages });
                        }
                        else
                            EuropeEngulfedNETForm.MainForm.QueueInfoMessages(messages);
                    }
                }

                // Clearing first leaves a zero after each string written below, and that zero is
                // the separator the client reads.
                ClearInfoRespondBuffer();

                string response = Enum.GetName(typeof(TCPClient.ClientMessageType), TCPClient.ClientMessageType.OK);
                Encoding.ASCII.GetBytes(response, 0, response.Length, respondInfobuffer, 0);

                List<string> infoMessages;

                if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
                {
                    EEMainFormGetMessagesCallback d = new EEMainFormGetMessagesCallback(GetMessagesCallback);
                    // Fetched on the UI thread, the same way the incoming batch is handed over.
                    infoMessages = (List<string>)EuropeEngulfedNETForm.MainForm.Invoke(d, new object[] { EuropeEngulfedNETForm.MainForm });
                }
                else
                    infoMessages = EuropeEngulfedNETForm.MainForm.GetInfoMessagesToSend();
                // Starts one byte past the header, which keeps the header's zero in the reply.
                Int32 bytesToSend = response.Length + 1;
                foreach (string msg in infoMessages)
                {
                    // A message that would reach the last byte is not added, and neither is any
                    // message after it, so each written message keeps its closing zero inside the
                    // 500 bytes. For example, after OK and its zero (3 bytes), a 497-character
                    // message gives 3 + 497 = 500, which stops the loop.
                    if (bytesToSend + msg.Length >= respondInfobuffer.Length)
                        break;

                    Encoding.ASCII.GetBytes(msg, 0, msg.Length, respondInfobuffer, bytesToSend);
                    bytesToSend += (msg.Length + 1);
                }

                // The count includes the closing zero of each message, so the client can split the
                // reply the same way requests are split here.
                informationSocket.BeginSend(respondInfobuffer, 0, (Int32)bytesToSend, SocketFlags.None, new AsyncCallback(EndSendInformation), null);
            }
            catch (SocketException e)
            {
                informationSocket.Disconnect(true);
                infoListenSocket.BeginAccept(new AsyncCallback(EndAcceptInformation), null);
                Console.WriteLine("Problem with information socket" + e.ToString());
            }

        }

        private void EndSendInformation(IAsyncResult ar)
        {
            // Wrap up the send request, and initiate asynchronous receiving
            try
            {
                informationSocket.EndSend(ar);
                // Clearing before the next receive means the zero scans in EndReceiveInformation
                // stop inside fresh data rather than running into bytes left from a longer earlier
                // request.
                ClearReceiveInfoBuffer();
                informationSocket.BeginReceive(receiveInfobuffer, 0, receiveInfobuffer.Length, SocketFlags.None, new AsyncCallback(EndReceiveInformation), null);
            }
            catch (SocketException e)
            {
                informationSocket.Disconnect(true);
                infoListenSocket.BeginAccept(new AsyncCallback(EndAcceptInformation), null);
                Console.WriteLine("Problem with information socket" + e.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Obtains the type of server message from the header of the received data
        /// </summary>
        /// <param name="bytesReceived">Number of bytes received</param>
        /// <param name="numBytesFirstHeader">Returns length of header</param>
        /// <returns>Message received from client</returns>
        private ServerRequestMessage GetServerMessageFromHeader(Int32 bytesReceived, ref int numBytesFirstHeader)
        {
            // numBytesFirstHeader ends as the index of the header's zero, which equals the header
            // length, so the payload starts one byte later. It is left unchanged when nothing was
            // received. For example, the header GetCurrentGameState followed by a zero gives 19,
            // with the payload starting at index 20.
            ServerRequestMessage clientMessageReceived = ServerRequestMessage.Polling;

            if (bytesReceived > 0)
            {
                // Get header
                numBytesFirstHeader = 0;
                while (receivebuffer[numBytesFirstHeader] != 0)
                {
                    numBytesFirstHeader++;
                    if (numBytesFirstHeader >= receivebuffer.Length)
                        break;
                }

                // Find end point of message
                string message = Encoding.ASCII.GetString(receivebuffer, 0, numBytesFirstHeader);

                try
                {
                    // Enum.Parse matches member names case-sensitively, and any header it rejects
                    // is answered as a poll.
                    return (ServerRequestMessage)Enum.Parse(typeof(ServerRequestMessage), message);
                }
                catch
                {
                    return ServerRequestMessage.Polling;
                }
            }
            else
                return clientMessageReceived;
        }

        /// <summary>
        /// Builds the GetCurrentGameState reply in respondbuffer: the OK name, a zero, then the XML
        /// from GetXMLGame for the given move-history cutoff, written without formatting. It
        /// returns the byte count with no trailing zero; for example, OK with a 1000-character XML
        /// string gives 3 + 1000 = 1003.
        /// </summary>
        private int ProcessGetCurrentGameState(GameTurn.GameDate gameDateCutoffForMoveHistory)
        {
            ClearRespondBuffer();

            // Blocks the receive callback, checking every half second, until the game has started;
            // no further game message is received meanwhile, because the next receive is posted
            // only after this reply is sent.
            while (!this.currentGameController.GameStarted)
            {
                Thread.Sleep(500);
            }

            int bytesReceived = 0;
            // Response header
            string headerEE = Enum.GetName(typeof(TCPClient.ClientMessageType), TCPClient.ClientMessageType.OK);
            XmlDocument newGameMsgXmlDoc = this.currentGameController.GetXMLGame(gameDateCutoffForMoveHistory);
            Encoding.ASCII.GetBytes(headerEE, 0, headerEE.Length, respondbuffer, 0);
            bytesReceived = headerEE.Length + 1;
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter textWriter = new XmlTextWriter(stringWriter);
            textWriter.Formatting = Formatting.None;
            newGameMsgXmlDoc.WriteTo(textWriter);

            // Encoding.ASCII writes one byte per character and replaces any non-ASCII character
            // with a question mark, so the string length is also the byte count.
            Encoding.ASCII.GetBytes(stringWriter.ToString(), 0, stringWriter.ToString().Length, respondbuffer, bytesReceived);
            bytesReceived += stringWriter.ToString().Length;

            return bytesReceived;
        }

        #region "Buffer manipulation"
        /// <summary>
        /// Zero-filling matters because every channel here marks the ends of strings with zero
        /// bytes: clearing before writing puts a terminator after each string without writing one
        /// explicitly.
        /// </summary>
        private void ClearInfoRespondBuffer()
        {
            for (int i = 0; i < respondInfobuffer.Length; i++)
            {
                respondInfobuffer[i] = 0;
            }
        }
        private void ClearRespondBuffer()
        {
            for (int i = 0; i < respondbuffer.Length; i++)
            {
               respondbuffer[i] = 0;
            }
        }

        private void ClearReceiveBuffer()
        {
            for (int i = 0; i < receivebuffer.Length; i++)
            {
                receivebuffer[i] = 0;
            }
        }
        private void ClearReceiveInfoBuffer()
        {
            for (int i = 0; i < receiveInfobuffer.Length; i++)
            {
                receiveInfobuffer[i] = 0;
            }
        }
        #endregion

        /// <summary>
        /// Same layout as ProcessGetCurrentGameState, but the header is the name of
        /// serverMessageToSend.ClientMessageToReturn and the body is that message's own
        /// serialisation. serverMessageToSend must be set before the call, and the wait for
        /// GameStarted applies here too.
        /// </summary>
        private int ProcessServerMessageRequest()
        {
            XmlDocument newServerMsgXmlDoc = new XmlDocument();

            ClearRespondBuffer();

            while (!this.currentGameController.GameStarted)
            {
                Thread.Sleep(500);
            }
            int bytesReceived = 0;
         
            // Response header
            string headerEE = Enum.GetName(typeof(TCPClient.ClientMessageType), this.serverMessageToSend.ClientMessageToReturn);
            newServerMsgXmlDoc.AppendChild(this.serverMessageToSend.Serialise(newServerMsgXmlDoc));
            Encoding.ASCII.GetBytes(headerEE, 0, headerEE.Length, respondbuffer, 0);
            bytesReceived = headerEE.Length + 1;
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter textWriter = new XmlTextWriter(stringWriter);
            textWriter.Formatting = Formatting.None;
            newServerMsgXmlDoc.WriteTo(textWriter);

            Encoding.ASCII.GetBytes(stringWriter.ToString(), 0, stringWriter.ToString().Length, respondbuffer, bytesReceived);
            bytesReceived += stringWriter.ToString().Length;

            return bytesReceived;
        }

        /// <summary>
        /// The client has responded to a asynchronously sent request from the server.
        /// It has returned a clientmessagereturn xml datafile starting at point 
        /// numBytesHeader+1 in the received buffer
        /// </summary>
        /// <param name="numBytesHeader">Number of Bytes of Received Header Message</param>
        /// <param name="bytesReceived">Total number of bytes of received data</param>
        /// <param name="serverRequestMessage">The request that the client is responding to</param>
        private void ProcessClientMessageReturn(ServerRequestMessage serverRequestMessage, int numBytesHeader, int bytesReceived)
        {
            // Only the newest expected reply is compared. An answer of any other type, or one that
            // arrives when nothing is expected, is dropped without being parsed, and EndReceive
            // still acknowledges it with OK.
            ServerRequestMessage currentExpectedMessage;

            if (clientResponsesExpected.Count > 0)
                currentExpectedMessage = clientResponsesExpected[clientResponsesExpected.Count - 1];
            else
                currentExpectedMessage = ServerRequestMessage.Polling;

            if (serverRequestMessage == currentExpectedMessage)
            {
                // The XML starts one byte past the header's zero. If it is incomplete, Load throws
                // XmlException, which EndReceive catches so it can keep receiving the rest of this
                // message.
                string clientMessage = Encoding.ASCII.GetString(receivebuffer, numBytesHeader + 1, bytesReceived - (numBytesHeader+1));
                XmlDocument asyncResponseXmlDoc = new XmlDocument();
                asyncResponseXmlDoc.Load(XmlReader.Create(new StringReader(clientMessage)));
                this.clientMessageReceived = ClientMessage.Deserialise(asyncResponseXmlDoc.FirstChild); 

                // Popping only after storing clientMessageReceived means a thread that sees
                // ClientResponded turn true finds the answer already set.
                if (clientResponsesExpected.Count > 0)
                    clientResponsesExpected.RemoveAt(clientResponsesExpected.Count - 1);
            }
        }

        #region "Main I/O calls"
        // ********************************************************
        // Async methods for receiving from the socket and replying
        // ********************************************************
        private void EndReceive(IAsyncResult ar)
        {
            // Declared outside the try because the XmlException handler needs the count received
            // so far to continue the same message.
            Int32 bytesReceived = 0;
            try
            {
                
                int numBytesFirstHeader = 0;
                int bytesToSend = 0;
                // Cleared by the client-request branch, which posts its own receive early. It
                // travels to EndSend as the send state so that no second receive is posted.
                bool receiveNext = true;
                string responseHeader = "";
                ServerRequestMessage serverRequestMessage = ServerRequestMessage.Polling;

                // Get bytes from client and generate a response
                bytesReceived = acceptedSocket.EndReceive(ar);
                // Nothing received means the client has closed the connection
                if (bytesReceived == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                // The rest of a message that came in part follows the bytes already received
                if (ar.AsyncState != null)
                    bytesReceived += (int)ar.AsyncState;
                // After a continued receive, bytesReceived counts the whole message from index 0,
                // so the header is parsed again from the start.
                serverRequestMessage = GetServerMessageFromHeader(bytesReceived, ref numBytesFirstHeader);
                

                // Terminate at the end of this string, after the zero byte                                                                                                                           
                respondbufferFree.Wait();
                // The buffer is held from here until EndSend, unless it is released early by the
                // client-request branch or by the XmlException handler.
                ClearRespondBuffer();

                switch (serverRequestMessage)
                {
                    // A poll gets either a bare OK or the request queued by
                    // SetServerMessageToSend. Clearing the queue afterwards lets the wait loop in
                    // SetServerMessageToSend place the next message.
                    case ServerRequestMessage.Polling:
                        if (serverMessageToSend == null)
                        {
                            // Response header
                            responseHeader = Enum.GetName(typeof(TCPClient.ClientMessageType), TCPClient.ClientMessageType.OK);
                            Encoding.ASCII.GetBytes(responseHeader, 0, responseHeader.Length, respondbuffer, 0);
                            bytesToSend = responseHeader.Length + 1;
                        }
                        else
                        {
                            bytesToSend = ProcessServerMessageRequest();
                            serverMessageToSend = null;                            
                        }                        
                    break;
                        
                    case ServerRequestMessage.GetCurrentGameState:
                        // The payload after the header is either TCPClient.UNKNOWN_GAME_DATE,
                        // which means the current game date, or the name of a GameTurn.GameDate
                        // member used as the cutoff.
                        string numBytesCutoffString = Encoding.ASCII.GetString(receivebuffer, numBytesFirstHeader + 1, bytesReceived - (numBytesFirstHeader + 1));
                        if (numBytesCutoffString == TCPClient.UNKNOWN_GAME_DATE)
                            bytesToSend = ProcessGetCurrentGameState(currentGameController.GetCurrentGameDate());
                        else
                            bytesToSend = ProcessGetCurrentGameState((GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), numBytesCutoffString));
                       
                    break;

                    // Client answers to earlier server requests: each one is stored if it matches
                    // the top of clientResponsesExpected, and the client gets OK either way.
                    case ServerRequestMessage.AskForDefenderOptionsReturn:
                    case ServerRequestMessage.DoDefenderCombatReturn:
                    case ServerRequestMessage.AssignLossesReturn:
                    case ServerRequestMessage.CounterAttackReturn:
                    case ServerRequestMessage.StratWarfareReturn:
                    case ServerRequestMessage.DoStrategicUBoatWarfareReturn:
                    case ServerRequestMessage.ProductionMovesReturn:
                    case ServerRequestMessage.boolReturn:
                    case ServerRequestMessage.MovesReturn:
                    case ServerRequestMessage.AskForGSUCombatCasualtiesReturn:
                    case ServerRequestMessage.AskForBreakThroughOptionReturn:

                        this.ProcessClientMessageReturn(serverRequestMessage, numBytesFirstHeader, bytesReceived);                        

                        responseHeader = Enum.GetName(typeof(TCPClient.ClientMessageType), TCPClient.ClientMessageType.OK);
                        Encoding.ASCII.GetBytes(responseHeader, 0, responseHeader.Length, respondbuffer, 0);
                        bytesToSend = responseHeader.Length + 1;
                        break;

                    // Client requests that run through the game controller. While it runs, the
                    // controller can send requests to the client through SetServerMessageToSend
                    // and wait for their answers before it returns.
                    case ServerRequestMessage.AskAttackerToAssignLosses:
                    case ServerRequestMessage.DetermineStrategicWarInterception:
                    case ServerRequestMessage.AskForNewCountryDeployment:
                    case ServerRequestMessage.AskForNavalInterception:
                    case ServerRequestMessage.ReportForNavalInterception:
                    case ServerRequestMessage.AskDefenderForDefenderOptions:
                    case ServerRequestMessage.AskDefenderForRetreatBeforeCombatMoves:
                    case ServerRequestMessage.AskForGSUCombatCasualties:
                    case ServerRequestMessage.DoDefenderCombat:
                    case ServerRequestMessage.DoDefenderBreakThroughCombat:
                    case ServerRequestMessage.AskDefenderToAssignLosses:
                    case ServerRequestMessage.AskDefenderForCounterAttack:

                        // The inner switch below replaces this starting header for each request
                        // case except ReportForNavalInterception, which has no case there and
                        // keeps this value.
                        TCPClient.ClientMessageType clientResponseHeader = TCPClient.ClientMessageType.AskForGSUCombatCasualtiesReturn;

                        string clientMessage = Encoding.ASCII.GetString(receivebuffer, numBytesFirstHeader + 1, bytesReceived - (numBytesFirstHeader + 1));
                        XmlDocument asyncMessageXmlDoc = new XmlDocument();
                        asyncMessageXmlDoc.Load(XmlReader.Create(new StringReader(clientMessage)));
                        // An incomplete XML payload throws XmlException here, before the receive
                        // below is posted, so the retry handler can continue the same message.
                        this.clientMessageReceived = ClientMessage.Deserialise(asyncMessageXmlDoc.FirstChild);

                        bytesToSend = 0;
                        switch (serverRequestMessage)
                        {
                            case ServerRequestMessage.AskAttackerToAssignLosses:
                            case ServerRequestMessage.DoDefenderCombat:
                            case ServerRequestMessage.DoDefenderBreakThroughCombat:
                            case ServerRequestMessage.AskDefenderToAssignLosses:
                                clientResponseHeader = TCPClient.ClientMessageType.AssignLossesReturn;
                                break;
                            case ServerRequestMessage.DetermineStrategicWarInterception:
                            case ServerRequestMessage.AskForNavalInterception:
                                clientResponseHeader = TCPClient.ClientMessageType.boolReturn;
                                break;
                            case ServerRequestMessage.AskForNewCountryDeployment:
                                clientResponseHeader = TCPClient.ClientMessageType.DeploymentMovesReturn;
                                break;
                            case ServerRequestMessage.AskDefenderForDefenderOptions:
                                clientResponseHeader = TCPClient.ClientMessageType.AskForDefenderOptionsReturn;
                                break;
                            case ServerRequestMessage.AskDefenderForRetreatBeforeCombatMoves:
                                clientResponseHeader = TCPClient.ClientMessageType.AskDefenderForRetreatBeforeCombatMovesReturn;
                                break;
                            case ServerRequestMessage.AskForGSUCombatCasualties:
                                clientResponseHeader = TCPClient.ClientMessageType.AskForGSUCombatCasualtiesReturn;
                                break;
                            case ServerRequestMessage.AskDefenderForCounterAttack:
                                clientResponseHeader = TCPClient.ClientMessageType.AskDefenderForCounterAttackReturn;
                                break;
                        }

                        // Hand over to the gcs. The client's next message, such as its answer to a
                        // request the game controller sends it meanwhile, is received as usual, and
                        // the reply below, which comes after those, begins no second receive.
                        receiveNext = false;
                        this.ClearReceiveBuffer();
                        this.acceptedSocket.BeginReceive(receivebuffer, 0, receivebuffer.Length, SocketFlags.None, new AsyncCallback(EndReceive), null);
                        // Releasing the buffer here lets SetServerMessageToSend send the
                        // controller's requests while this thread waits in CallGameController.
                        respondbufferFree.Release();
                        // Set only after the receive is posted and the buffer is freed, so a
                        // direct send from SetServerMessageToSend finds both ready.
                        this.clientIsExpectingResponse = true;
                        // Runs on this socket callback thread and blocks it until the controller
                        // finishes. The cast requires every message parsed in these cases to
                        // implement IGameControllerCaller.
                        ServerMessage serverMessageResponse = ((IGameControllerCaller)this.clientMessageReceived).CallGameController(this.currentGameController);
                        this.clientIsExpectingResponse = false;
                        // The requests the game controller sent the client meanwhile, and the
                        // replies to its answers, went out through this buffer: it is taken once
                        // they are sent and cleared so that the zero after the header ends it.
                        respondbufferFree.Wait();
                        ClearRespondBuffer();

                        responseHeader = Enum.GetName(typeof(TCPClient.ClientMessageType), clientResponseHeader);
                        Encoding.ASCII.GetBytes(responseHeader, 0, responseHeader.Length, respondbuffer, 0);
                        // The reply body is the controller's ServerMessage, serialised after the
                        // header and its zero, with the same layout as
                        // ProcessServerMessageRequest.
                        bytesToSend = responseHeader.Length + 1;

                        XmlDocument newServerMsgXmlDoc = new XmlDocument();
                        newServerMsgXmlDoc.AppendChild(serverMessageResponse.Serialise(newServerMsgXmlDoc));
                        StringWriter stringWriter = new StringWriter();
                        XmlTextWriter textWriter = new XmlTextWriter(stringWriter);
                        textWriter.Formatting = Formatting.None;
                        newServerMsgXmlDoc.WriteTo(textWriter);

                        Encoding.ASCII.GetBytes(stringWriter.ToString(), 0, stringWriter.ToString().Length, respondbuffer, bytesToSend);
                        bytesToSend += stringWriter.ToString().Length;

                        break;
                    // bytesToSend stays 0 here, so the reply is a gzip stream of no data followed
                    // by the end marker.
                    default:
                        break;
                }

                // The reply is gzip-compressed in memory, the compressed bytes are copied back
                // over the cleared respondbuffer, and the EndOfMessage byte is appended. leaveOpen
                // is true so outputStream stays readable after Close has flushed the gzip trailer.
                MemoryStream outputStream = new MemoryStream(102400);
                GZipStream compressionStream = new GZipStream(outputStream, CompressionMode.Compress, true);
                compressionStream.Write(respondbuffer, 0, (int)bytesToSend);
                compressionStream.Close();
                ClearRespondBuffer();
                outputStream.Position = 0;
                Int32 compressedBytesToSend = ReadAllBytesFromStream(outputStream, respondbuffer);
                respondbuffer[compressedBytesToSend] = (byte)EndOfMessage;
                compressedBytesToSend++;

                // respondbufferFree stays taken until EndSend, because the asynchronous send reads
                // respondbuffer after this method returns.
                acceptedSocket.BeginSend(respondbuffer, 0, compressedBytesToSend, SocketFlags.None, new AsyncCallback(EndSend), receiveNext);

                
                
            }
            catch (SocketException)
            {
                // Need to be on right thread
                EuropeEngulfedNETForm.MainForm.Invoke(new MethodInvoker(ConnectionLost));
            }
            catch (XmlException)
            {
                // TCP has delivered only the first part of the client's message: the rest is
                // received after it before the message is read again
                respondbufferFree.Release();
                // The state carries the count so far; the next EndReceive adds the new bytes to it
                // and parses the message again from index 0. For example, 1400 bytes followed by
                // 600 more are parsed as 2000 bytes.
                acceptedSocket.BeginReceive(receivebuffer, bytesReceived, receivebuffer.Length - bytesReceived, SocketFlags.None, new AsyncCallback(EndReceive), bytesReceived);
            }
        }

        /// <summary>
        /// Runs on the UI thread after any socket error on the game channel, including a zero-byte
        /// read. exiting is set before the exit calls so that threads waiting in ClientResponded
        /// checks or in SetServerMessageToSend stop waiting.
        /// </summary>
        private void ConnectionLost()
        {
            if (MessageBox.Show("The TCP connection to the client has been lost. Do you wish to save the current game?", "Europe Engulfed .NET", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                EuropeEngulfedNETForm.MainForm.SaveGame();
            }

            this.exiting = true;

            // The form's own exit ends the game's loops, which Application.Exit leaves running
            // under Mono
            EuropeEngulfedNETForm.MainForm.windowExitMenu_Click(this, EventArgs.Empty);
            Application.Exit();
        }

        private void EndSend(IAsyncResult ar)
        {
            // Wrap up the send request, and initiate asynchronous receiving unless the send's state
            // says a receive is already waiting for the client's next message
            this.acceptedSocket.EndSend(ar);
            respondbufferFree.Release();
            if ((bool)ar.AsyncState)
            {
                // Clearing lets the zero scan in GetServerMessageFromHeader find the new header's
                // end rather than stale bytes from a longer earlier message.
                this.ClearReceiveBuffer();
                this.acceptedSocket.BeginReceive(receivebuffer, 0, receivebuffer.Length, SocketFlags.None, new AsyncCallback(EndReceive), null);
            }
        }      
      
        #endregion

        /// <summary>
        /// Queues the message to send to the client at its next poll, or sends it straight away
        /// if the client is waiting for a response.
        /// </summary>
        /// <param name="serverMessage"></param>
        public void SetServerMessageToSend(ServerMessage serverMessage)
        {
            // Only requests that expect a reply are pushed; Polling means no reply is awaited.
            if (serverMessage.ServerMessageExpected != ServerRequestMessage.Polling)
                clientResponsesExpected.Add(serverMessage.ServerMessageExpected);
            

            if (clientIsExpectingResponse)
            {
                // Waits for the buffer, which EndReceive released before calling the game
                // controller, or which EndSend frees after an earlier direct send.
                respondbufferFree.Wait();
                // ProcessServerMessageRequest reads serverMessageToSend, so the field is swapped
                // for the call and then restored, keeping any message that is queued for the next
                // poll.
                ServerMessage serverMessageToSend_prev = this.serverMessageToSend;
                this.serverMessageToSend = serverMessage;
                Int32 bytesToSend = ProcessServerMessageRequest();
                this.serverMessageToSend = serverMessageToSend_prev;

                MemoryStream outputStream = new MemoryStream(102400);
                GZipStream compressionStream = new GZipStream(outputStream, CompressionMode.Compress, true);                
                compressionStream.Write(respondbuffer, 0, (int)bytesToSend);
                compressionStream.Close();
                ClearRespondBuffer();
                outputStream.Position = 0;
                Int32 compressedBytesToSend = ReadAllBytesFromStream(outputStream, respondbuffer);
                respondbuffer[compressedBytesToSend] = (byte)EndOfMessage;
                compressedBytesToSend++;

                // false as the send state, because the client-request branch in EndReceive already
                // has a receive posted for the client's answer.
                acceptedSocket.BeginSend(respondbuffer, 0, compressedBytesToSend, SocketFlags.None, new AsyncCallback(EndSend), false);

                
            }
            else
            {
                // A message that waits for no reply may not have been polled yet; it goes out
                // before the next message takes its place.
                while (this.serverMessageToSend != null && !exiting)
                {
                    // Sleeps in short steps and pumps the UI message queue, which keeps the window
                    // responsive when the caller is on the UI thread and lets an invoked
                    // ConnectionLost run and set exiting.
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                this.serverMessageToSend = serverMessage;
            }
        }       
    }
}
