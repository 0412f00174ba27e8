/*
 * A client that talks to a game server over two TCP connections: a main socket on port 5271 for
 * request and reply exchanges, and an info socket on port 5272 for short text messages. Each
 * request is an ASCII request-type name, a zero byte, then optional XML or text. Each reply on the
 * main socket is gzip data followed by an '@' byte, and it decompresses to a type name, a zero
 * byte, then content. All main-socket exchanges share the same buffers, so they must not overlap.
 * SendClientMessage sets doNotPollServer to keep PollTCPServer off the main socket while it waits,
 * and waitingToReceiveInfo lets only one info send-and-receive cycle run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace EuropeEngulfed.NET
{
    class TCPClient
    {
        public static String UNKNOWN_GAME_DATE = "UnknownGameDate";

        /// <summary>
        /// Header names are parsed with Enum.Parse, so reply text must match a member name exactly.
        /// OK is also the result for an empty reply or a name that does not parse.
        /// </summary>
        public enum ClientMessageType
        {
            OK, DisplayWeather, DisplayCalculatingSupply, AskForDefenderOptions, DoDefenderCombat,
            AskDefenderToAssignLosses, AskAttackerToAssignLosses, AskDefenderForCounterAttack, DoStrategicBombingWarfare,
            ReportStrategicBombingWarfare, DoStrategicUBoatWarfare, ReportStrategicUBoatWarfare, DoStrategicVWeaponWarfare,
            ReportStrategicVWeaponWarfare, DoAxisProductionPhase, DoAlliedProductionPhase, AskForStrategicWarfareInterception,
            DoSupplySelection, DoInitialOps, DoBreakThroughOps, DoInitialStrategicMovement, DoNewCountryDeployment,
            AskForNavalInterception, ReportForNavalInterception, DoBreakThroughCombat, DoInitialCombatPhase, 
            AskForGSUCombatCasualties, AskDefenderForRetreatBeforeCombatMoves, AskForBreakThroughOption, DoBreakThroughStrategicMovement,
            InformPlayerOfConquest, DoFleetPointTransfers, DoFortressOverStackMoves, AskAxisPlayerForVichy, 
            InformPlayer, DoAxisRedeploymentOfSovietUpFrontDefenses, InformPlayerOfVictory, 
            AssignLossesReturn, boolReturn, DeploymentMovesReturn,
            AskForDefenderOptionsReturn, AskDefenderForRetreatBeforeCombatMovesReturn,
            AskForGSUCombatCasualtiesReturn, AskDefenderForCounterAttackReturn, InformPlayerOfChangeOfPhase

        };

        
        private IPEndPoint ipe;
        private IPEndPoint infoipe;
        /// <summary>
        /// The request, compressed reply and decompressed reply buffers are each 204800 bytes. A
        /// reply must fit whole, and decompressed data past that size is not read.
        /// </summary>
        private Byte[] requestbuffer;
        private Byte[] replybuffer;
        private Byte[] replybufferDecompressed;

        /// <summary>
        /// The info buffers are 500 bytes each, which limits how much one poll can send or receive
        /// on the info socket.
        /// </summary>
        private Byte[] requestInfobuffer;
        private Byte[] replyInfobuffer;
        private Socket mainSocket = null;
        private Socket infoSocket = null;
        /// <summary>
        /// True while SendClientMessage waits for its reply, and left true after a main-socket
        /// failure in PollTCPServer. While it is set, PollTCPServer returns OK without using the
        /// main socket.
        /// </summary>
        private bool doNotPollServer = false;
        /// <summary>
        /// Set when a poll starts an info send. It is cleared by EndReceiveInformation, or by
        /// EndConnectInformation after a reconnect, so a second info cycle cannot start while one
        /// is pending.
        /// </summary>
        private bool waitingToReceiveInfo = false;
        /// <summary>
        /// Byte count of the last asynchronous receive in SendClientMessage, stored by
        /// EndReceiveSendClientMessage and read straight after it.
        /// </summary>
        private int bytesReceivedSendClientMessage = 0;

        /// <summary>
        /// Both sockets are created here but not connected. Connect must succeed before any
        /// exchange.
        /// </summary>
        public TCPClient(IPAddress addressToConnectTo)
        {
            ipe = new IPEndPoint(addressToConnectTo, 5271);
            infoipe = new IPEndPoint(addressToConnectTo, 5272);
            mainSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            infoSocket = new Socket(infoipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            requestbuffer = new Byte[204800];
            replybuffer = new Byte[204800];
            replybufferDecompressed = new Byte[204800];
            requestInfobuffer = new Byte[500];
            replyInfobuffer = new Byte[500];
        }

        /// <summary>
        /// The result reflects only the main socket. If the main connect throws, the info connect
        /// is never tried. If only the info connect throws, this still returns true.
        /// </summary>
        public bool Connect()
        {
            try
            {
                mainSocket.Connect(ipe);
                infoSocket.Connect(infoipe);
            }
            catch (SocketException e)
            {
                Console.Write(e.ToString());
            }
            return mainSocket.Connected;
        }

        /// <summary>
        /// Reads the header from replybufferDecompressed, not from a parameter. On return,
        /// numBytesFirstHeader is the name length plus one, which is where the content starts. For
        /// example, "OK", a zero byte, then XML yields OK with numBytesFirstHeader = 3. When
        /// bytesReceived is zero, numBytesFirstHeader is left untouched and the result is OK.
        /// </summary>
        private ClientMessageType GetClientMessageFromHeader(int bytesReceived, ref int numBytesFirstHeader)
        {
            ClientMessageType clientMessageReceived = ClientMessageType.OK;
            if (bytesReceived > 0)
            {
                //Content of next message is in the form ClientMessageType NULL content
                //Where Client Message Type is an ASCII sequence (hence 1 byte = 1 char)
                //"NULL" is a single byte equal to zero indicating the end of an ASCII string in this case the ClientMessageType
                //And content is a stream of bytes that can be input into an XML reader directly, if desired.
                
                //Read the ServerMessage type
                numBytesFirstHeader = 0;
                // The scan stops at the first zero byte. It relies on ClearBuffers having zeroed
                // the buffer past the received data.
                while (replybufferDecompressed[numBytesFirstHeader] != 0)
                {
                    numBytesFirstHeader = numBytesFirstHeader + 1;                    
                    if (numBytesFirstHeader >= replybufferDecompressed.Length)
                        break;
                }

                String clientMessageStr = Encoding.ASCII.GetString(replybufferDecompressed, 0, numBytesFirstHeader);
                numBytesFirstHeader += 1; //To finish off the empty 0 byte

                try
                {
                    // Enum.Parse throws on an unknown name, and the catch maps that to OK, the
                    // same as an empty reply.
                    return (ClientMessageType)Enum.Parse(typeof(ClientMessageType), clientMessageStr);
                }
                catch
                {
                    return ClientMessageType.OK;
                }
            }
            else
                return clientMessageReceived;

        }

        /// <summary>
        /// Reads at most 100 bytes at a time until the stream ends or the buffer is full, then
        /// returns the total. For a 250-byte stream, reads of 100, 100 and 50 are followed by 0,
        /// giving 250. A shorter read from the stream does not break the count.
        /// </summary>
        private int ReadAllBytesFromStream(Stream stream, Byte[] buffer)
        {

            int numBytesFinished = 0;
            int offset = 0;
            while (true)
            {
                int bytesToRead = Math.Min(100, buffer.Length - offset);
                if (bytesToRead <= 0)
                    break;
                int numBytesRead = stream.Read(buffer, offset, bytesToRead);                
                if (numBytesRead == 0)
                    break;
                offset += numBytesRead;
                numBytesFinished += numBytesRead;
            }
            return numBytesFinished;

        }

        /// <summary>
        /// Resends the whole request until the reply header is OK. A reply with any other header is
        /// dropped without being parsed, and the request goes out again.
        /// </summary>
        public GameState GetLatestGameState(String requestedGameDateForMoveHistory)
        {
            while (true)
            {


                String s = Enum.GetName(typeof(TCPServer.ServerRequestMessage), TCPServer.ServerRequestMessage.GetCurrentGameState);
                // Zeroing the request buffer leaves a zero byte at s.Length, which separates the
                // request name from the date string.
                this.ClearBuffers();
                Encoding.ASCII.GetBytes(s, 0, s.Length, requestbuffer, 0);
                Encoding.ASCII.GetBytes(requestedGameDateForMoveHistory, 0, requestedGameDateForMoveHistory.Length, requestbuffer, s.Length + 1);

                // The send length is the name, the zero separator and the date. For example, a
                // 19-character name and a 15-character date give 35 bytes.
                mainSocket.Send(requestbuffer, requestedGameDateForMoveHistory.Length + s.Length + 1, SocketFlags.None);

                int numBytesReceived = mainSocket.Receive(replybuffer, 0, replybuffer.Length, SocketFlags.None);
                // Keeps reading until the last byte received is the '@' end marker. A buffer that
                // fills without the marker ends in a MessageSize exception.
                while (numBytesReceived <= 0 || replybuffer[numBytesReceived-1] != Convert.ToByte('@'))
                {
                    if (numBytesReceived >= replybuffer.Length)
                        throw new SocketException((int)SocketError.MessageSize);
                    int numBytesMore = mainSocket.Receive(replybuffer, numBytesReceived, replybuffer.Length-numBytesReceived, SocketFlags.None);
                    // Nothing received means the host has closed the connection.
                    if (numBytesMore == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    numBytesReceived += numBytesMore;
                }

                // The length leaves out the trailing '@', so only gzip data reaches the
                // decompressor.
                MemoryStream gameStateBytesIn = new MemoryStream(replybuffer, 0, numBytesReceived-1);
                GZipStream gameStateReadIn = new GZipStream(gameStateBytesIn, CompressionMode.Decompress);
                // Array.Initialize does not change a byte array. The zeros that the header scan
                // needs come from ClearBuffers, called earlier in this pass.
                replybufferDecompressed.Initialize();
                int numBytes = ReadAllBytesFromStream(gameStateReadIn, replybufferDecompressed);


                int numHeaderBytesRead = 0;
                if (GetClientMessageFromHeader(numBytes, ref numHeaderBytesRead) == ClientMessageType.OK)
                {

                    //Deserialise the record to a GameState object
                    String xmlstr = Encoding.ASCII.GetString(replybufferDecompressed, numHeaderBytesRead, numBytes - numHeaderBytesRead);
                    XmlDocument doc = new XmlDocument();
                    doc.Load(XmlReader.Create(new StringReader(xmlstr)));
                    return GameState.Deserialise(doc);
                }



            }
            
        }

        /// <summary>
        /// The reply buffer is not cleared, because each exchange tracks its received length. The
        /// other two buffers are zeroed, so request terminators and the header scan can rely on
        /// zero bytes.
        /// </summary>
        private void ClearBuffers()
        {
            for (int i = 0; i < requestbuffer.Length; ++i)
                requestbuffer[i] = 0;
            for (int i = 0; i < replybufferDecompressed.Length; ++i)
                replybufferDecompressed[i] = 0;
        }

        private void ClearInfoRequestBuffers()
        {
            // Zeroing the buffer means each packed info message is followed by a zero terminator
            // without writing one.
            for (int i = 0; i < requestInfobuffer.Length; ++i)
                requestInfobuffer[i] = 0;
            
        }

        private void ClearReplyInfoBuffer()
        {
            for (int i = 0; i < replyInfobuffer.Length; ++i)
                replyInfobuffer[i] = 0;
        }

        /// <summary>
        /// Called by SendClientMessage once IsCompleted is true, on its own thread, so the byte
        /// count is kept before the reply is read.
        /// </summary>
        private void EndReceiveSendClientMessage(IAsyncResult ar)
        {
            // EndReceive returns the byte count of the receive started in SendClientMessage's
            // loop. The caller uses it straight away to size the compressed reply.
            this.bytesReceivedSendClientMessage = mainSocket.EndReceive(ar);
        }

        /// <summary>
        /// Maps the request type being sent to status-bar text. Several cases share one text, and
        /// types not listed get the generic remote-player text.
        /// </summary>
        private string GetWindowTitleStringAccordingToClientMessage(TCPServer.ServerRequestMessage expectedServerMessage)
        {
            switch (expectedServerMessage)
            {
                case TCPServer.ServerRequestMessage.AskAttackerToAssignLosses:
                    return "Waiting for Attacker to assign losses";
                case TCPServer.ServerRequestMessage.AskDefenderForCounterAttack:
                    return "Waiting for Defender CounterAttack Options";
                case TCPServer.ServerRequestMessage.AskDefenderForRetreatBeforeCombatMoves:
                    return "Waiting for Defender Retreat Before Combat Moves";
                case TCPServer.ServerRequestMessage.AskDefenderToAssignLosses:
                case TCPServer.ServerRequestMessage.AssignLossesReturn:
                    return "Waiting for Player to Assign Losses";
                case TCPServer.ServerRequestMessage.AskForNavalInterception:
                case TCPServer.ServerRequestMessage.AskForGSUCombatCasualties:
                    return "Waiting for Naval Interception Decision";
                case TCPServer.ServerRequestMessage.AskForNewCountryDeployment:
                    return "Waiting for New Country Deployment";
                case TCPServer.ServerRequestMessage.DetermineStrategicWarInterception:
                    return "Waiting for Strategic Warfare Interception";
                case TCPServer.ServerRequestMessage.DoDefenderBreakThroughCombat:
                    return "Waiting For Defender Breakthrough Combat";
                case TCPServer.ServerRequestMessage.DoDefenderCombat:
                    return "Waiting For Defender Combat Options";
                default:
                    return "Waiting For Remote Player";
            }   		
        }

        /// <summary>
        /// The header sent comes from clientMessage.ServerMessageToReturn, and the loop ends only
        /// when the reply header equals expectedServerMessage. In between, a reply with another
        /// non-OK header is handled as a call for the local player to act, answered through
        /// ReturnClientMessage, and then the wait goes on. OK replies just start another receive.
        /// </summary>
        public ServerMessage SendClientMessage(ClientMessage clientMessage, ClientMessageType expectedServerMessage, IPlayer player)
        {  
            int numBytesFirstHeader = 0;
            int numBytes;
            // This starting value is replaced before the loop condition is first tested.
            ClientMessageType serverMessageReceived = ClientMessageType.AskAttackerToAssignLosses;
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(clientMessage.Serialise(doc));

            //Content of next message is in the form ClientMessageType NULL content
            //Where Client Message Type is an ASCII sequence (hence 1 byte = 1 char)
            //"NULL" is a single byte equal to zero indicating the end of an ASCII string in this case the ClientMessageType
            //And content is a stream of bytes that can be input into an XML reader directly, if desired.

            //Write the ServerRequestMessageType
            String serverRequestMessageTypeStr = Enum.GetName(typeof(TCPServer.ServerRequestMessage), clientMessage.ServerMessageToReturn);
            // After this, the byte right after the type name is zero and serves as the separator.
            ClearBuffers();
       
            Encoding.ASCII.GetBytes(serverRequestMessageTypeStr, 0, serverRequestMessageTypeStr.Length, requestbuffer, 0);

            //Write the XML content in string form, which we may do since we have no need to read the XML content back from the bytestream
            var stringWriter = new StringWriter();
            var xmlTextWriter = new XmlTextWriter(stringWriter);
            // With no formatting, the XML is written without indentation whitespace.
            xmlTextWriter.Formatting = Formatting.None;
            doc.WriteTo(xmlTextWriter);
            // Encoding.ASCII writes one byte per character and turns non-ASCII characters into
            // '?', so the string length equals the byte count used below.
            Encoding.ASCII.GetBytes(stringWriter.ToString(), 0, stringWriter.ToString().Length, requestbuffer, serverRequestMessageTypeStr.Length + 1);

            mainSocket.Send(requestbuffer, serverRequestMessageTypeStr.Length + 1 + stringWriter.ToString().Length, SocketFlags.None);

            doNotPollServer = true;
            do
            {
                // The current title is kept so it can be restored once the reply arrives.
                String currentWindowTitle = EuropeEngulfedNETForm.MainForm.ToolStripText;
                // Receives asynchronously so the UI loop can keep running. The receive is ended
                // below, which stores the byte count in bytesReceivedSendClientMessage.
                IAsyncResult ar = mainSocket.BeginReceive(replybuffer, 0, replybuffer.Length, SocketFlags.None, null, null);
                doNotPollServer = true;
                
                //Change window title to reflect selection wait
                EuropeEngulfedNETForm.MainForm.ToolStripText = currentWindowTitle + " - " + GetWindowTitleStringAccordingToClientMessage(clientMessage.ServerMessageToReturn);
                // Paired with ToggleUIMode(false) once the receive has finished.
                EuropeEngulfedNETForm.MainForm.ToggleUIMode(true);
                // Checks every 50 ms and pumps window messages so the form stays responsive. There
                // is no timeout, so the loop waits until the receive completes.
                while (ar.IsCompleted == false)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                EndReceiveSendClientMessage(ar);
                
                EuropeEngulfedNETForm.MainForm.ToggleUIMode(false);
                EuropeEngulfedNETForm.MainForm.ToolStripText = currentWindowTitle;
                doNotPollServer = false;
                // Only this single receive is used, and its last byte is dropped at the spot where
                // the other exchanges have their '@' marker.
                MemoryStream gameStateBytesIn = new MemoryStream(replybuffer, 0, this.bytesReceivedSendClientMessage-1);
                GZipStream gameStateReadIn = new GZipStream(gameStateBytesIn, CompressionMode.Decompress);
                replybufferDecompressed.Initialize();
                numBytes = ReadAllBytesFromStream(gameStateReadIn, replybufferDecompressed);


                numBytesFirstHeader = 0;
                serverMessageReceived = GetClientMessageFromHeader(numBytes, ref numBytesFirstHeader);
                // There are three outcomes: the expected header ends the loop, OK just receives
                // again, and any other header is passed to the player.
                if (serverMessageReceived != expectedServerMessage)
                {
                    //Should now have either another server message or ok
                    //Look out for OK or another expectedServerMessage
                    if (serverMessageReceived != ClientMessageType.OK)
                    {
                        ClientMessage cm = null;




                        doc = new XmlDocument();
                        String xmlstr2 = Encoding.ASCII.GetString(replybufferDecompressed, numBytesFirstHeader, numBytes - numBytesFirstHeader);
                        doc.Load(XmlReader.Create(new StringReader(xmlstr2)));

                        // FirstChild of the loaded document is cast to ServerMessagePlayerCall, so
                        // content of any other ServerMessage type would throw an
                        // InvalidCastException here.
                        ServerMessagePlayerCall ss = ((ServerMessagePlayerCall)ServerMessage.Deserialise(doc.FirstChild));
                        // A null reply from the player means nothing is sent back before the next
                        // receive.
                        cm = ss.CallPlayer(player);

                        if (cm != null)
                            ReturnClientMessage(cm);
                    }

                }


            }
            while (serverMessageReceived != expectedServerMessage);

            //Deserialise the record to a ServerMessage object
            String xmlstr = Encoding.ASCII.GetString(replybufferDecompressed, numBytesFirstHeader, numBytes-numBytesFirstHeader);
            // At this point the decompressed buffer still holds the expected reply, and
            // numBytesFirstHeader marks where its XML begins.
            doc = new XmlDocument();
            doc.Load(XmlReader.Create(new StringReader(xmlstr)));
            doNotPollServer = false;
            return ServerMessage.Deserialise(doc.FirstChild);

        }

        /// <summary>
        /// Sends the message and blocks until a full reply arrives. It repeats the entire send,
        /// with the message serialized again, until the reply header is OK, so the server can
        /// receive the same message more than once.
        /// </summary>
        public void ReturnClientMessage(ClientMessage clientMessage)
        {
            int numBytesFirstHeader = 0;
            int numBytes;
            do
            {

                XmlDocument doc = new XmlDocument();
                doc.AppendChild(clientMessage.Serialise(doc));

                //Content of next message is in the form ClientMessageType NULL content
                //Where Client Message Type is an ASCII sequence (hence 1 byte = 1 char)
                //"NULL" is a single byte equal to zero indicating the end of an ASCII string in this case the ClientMessageType
                //And content is a stream of bytes that can be input into an XML reader directly, if desired.

                //Write the ServerRequestMessageType
                String serverRequestMessageTypeStr = Enum.GetName(typeof(TCPServer.ServerRequestMessage), clientMessage.ServerMessageToReturn);
                // Zeroing here supplies the separator after the type name for every pass.
                this.ClearBuffers();


                
                Encoding.ASCII.GetBytes(serverRequestMessageTypeStr, 0, serverRequestMessageTypeStr.Length, requestbuffer, 0);

                //Write the XML content in string form, which we may do since we have no need to read the XML content back from the bytestream
                var stringWriter = new StringWriter();
                var xmlTextWriter = new XmlTextWriter(stringWriter);
                xmlTextWriter.Formatting = Formatting.None;
                doc.WriteTo(xmlTextWriter);
                Encoding.ASCII.GetBytes(stringWriter.ToString(), 0, stringWriter.ToString().Length, requestbuffer, serverRequestMessageTypeStr.Length + 1);

                // The length covers the type name, its zero byte and the XML, as in
                // SendClientMessage.
                mainSocket.Send(requestbuffer, serverRequestMessageTypeStr.Length + 1 + stringWriter.ToString().Length, SocketFlags.None);


                int numBytesReceived = mainSocket.Receive(replybuffer, 0, replybuffer.Length, SocketFlags.None);
                // Uses the same '@'-terminated read as GetLatestGameState, and throws on a full
                // buffer or a closed connection.
                while (numBytesReceived <= 0 || replybuffer[numBytesReceived-1] != Convert.ToByte('@'))
                {
                    if (numBytesReceived >= replybuffer.Length)
                        throw new SocketException((int)SocketError.MessageSize);
                    int numBytesMore = mainSocket.Receive(replybuffer, numBytesReceived, replybuffer.Length-numBytesReceived, SocketFlags.None);
                    // Nothing received means the host has closed the connection.
                    if (numBytesMore == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    numBytesReceived += numBytesMore;
                }

                MemoryStream gameStateBytesIn = new MemoryStream(replybuffer, 0, numBytesReceived-1);
                GZipStream gameStateReadIn = new GZipStream(gameStateBytesIn, CompressionMode.Decompress);
                replybufferDecompressed.Initialize();
                numBytes = ReadAllBytesFromStream(gameStateReadIn, replybufferDecompressed);
                // Reset so the header parse in the loop condition starts from zero.
                numBytesFirstHeader = 0;

            }
            while (GetClientMessageFromHeader(numBytes, ref numBytesFirstHeader) != ClientMessageType.OK);

           
        }


        /// <summary>
        /// Runs in two parts. First, if no info cycle is pending, it starts an asynchronous send of
        /// queued info messages. Then, unless doNotPollServer is set, it sends a Polling request on
        /// the main socket, returns the reply's header type and puts the rest of the reply text in
        /// messageParams. A SocketException from the main part stops polling, offers to save, and
        /// exits the application.
        /// </summary>
        public ClientMessageType PollTCPServer(ref String messageParams)
        {
            try
            {
                //Info sockets

                try
                {

                    if (!waitingToReceiveInfo)
                    {
                        // Set before the send so that polls made before the reply arrives do not
                        // begin a second info cycle.
                        waitingToReceiveInfo = true;

                        String serverRequestMessageTypeStr = Enum.GetName(typeof(TCPServer.ServerRequestMessage), TCPServer.ServerRequestMessage.Polling);
                        this.ClearInfoRequestBuffers();
                        Encoding.ASCII.GetBytes(serverRequestMessageTypeStr, 0, serverRequestMessageTypeStr.Length, requestInfobuffer, 0);

                        List<String> listMessages = EuropeEngulfedNETForm.MainForm.GetInfoMessagesToSend();
                        // Packing starts just after the request name and its zero byte. With a
                        // 7-character name, a message "hi" goes into bytes 8 and 9, numBytes
                        // becomes 11, and byte 10 stays zero as its terminator.
                        int numBytes = serverRequestMessageTypeStr.Length + 1;
                        foreach (String str in listMessages)
                        {
                            // A message that, with its ending zero byte, would overflow the
                            // 500-byte buffer stops packing. That message and all later ones from
                            // this call are left out.
                            if (numBytes + str.Length >= requestInfobuffer.Length)
                            {
                                break;
                            }
                            Encoding.ASCII.GetBytes(str, 0, str.Length, requestInfobuffer, numBytes);
                            numBytes += str.Length + 1;
                        }

                        int bytesToSend = numBytes;
                        // The send length includes the last message's terminator.
                        // EndSendInformation then begins the receive.
                        infoSocket.BeginSend(requestInfobuffer, 0, bytesToSend, SocketFlags.None, new AsyncCallback(EndSendInformation), null);

                    }
                }
                catch (SocketException e)
                {
                    // Keeping the flag set blocks new info sends until EndConnectInformation
                    // clears it after the reconnect. Disconnect(true) lets the same socket connect
                    // again.
                    waitingToReceiveInfo = true;
                    infoSocket.Disconnect(true);
                    infoSocket.BeginConnect(infoipe, new AsyncCallback(EndConnectInformation), null);
                    Console.WriteLine("Problem with information socket" + e.ToString());
                }
                // The info part above still runs when main-socket polling is suppressed.
                if (doNotPollServer == true)
                    return ClientMessageType.OK;
                
                
                
                ClientMessageType serverMessageReceived = ClientMessageType.OK;


                String poll = Enum.GetName(typeof(TCPServer.ServerRequestMessage), TCPServer.ServerRequestMessage.Polling);
                this.ClearBuffers();
                Encoding.ASCII.GetBytes(poll, 0, poll.Length, requestbuffer, 0);

                // The extra byte is the zero left by ClearBuffers after the name.
                mainSocket.Send(requestbuffer, poll.Length+1, SocketFlags.None);

                int numBytesReceived = mainSocket.Receive(replybuffer, 0, replybuffer.Length, SocketFlags.None);
                while (numBytesReceived <= 0 || replybuffer[numBytesReceived-1] != Convert.ToByte('@'))
                {
                    if (numBytesReceived >= replybuffer.Length)
                        throw new SocketException((int)SocketError.MessageSize);
                    int numBytesMore = mainSocket.Receive(replybuffer, numBytesReceived, replybuffer.Length-numBytesReceived, SocketFlags.None);
                    // Nothing received means the host has closed the connection.
                    if (numBytesMore == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    numBytesReceived += numBytesMore;
                }

                MemoryStream gameStateBytesIn = new MemoryStream(replybuffer, 0, numBytesReceived-1);
                GZipStream gameStateReadIn = new GZipStream(gameStateBytesIn, CompressionMode.Decompress);
                replybufferDecompressed.Initialize();
                int numBytesDecompressed = ReadAllBytesFromStream(gameStateReadIn, replybufferDecompressed);

                int numBytesFirstHeader = 0;
                // When the reply decompresses to nothing, numBytesFirstHeader stays 0, the header
                // is OK and messageParams becomes an empty string.
                serverMessageReceived = GetClientMessageFromHeader(numBytesDecompressed, ref numBytesFirstHeader);
                

                messageParams = Encoding.ASCII.GetString(replybufferDecompressed, numBytesFirstHeader, numBytesDecompressed-numBytesFirstHeader);



                return serverMessageReceived;
            }
            catch (SocketException)
            {
                
                // Set first so that no further main-socket poll runs while the message box is open
                // or the application is exiting.
                doNotPollServer = true;

                if (MessageBox.Show("The TCP connection to the server has been lost. Do you wish to save the current game?", "Europe Engulfed .NET", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    EuropeEngulfedNETForm.MainForm.SaveGame();
                }
                Application.Exit();
                // Application.Exit does not end this method, so a value is still returned to the
                // caller.
                return ClientMessageType.OK;
            }

        }


        private void EndSendInformation(IAsyncResult ar)
        {
            // Zeroing the reply buffer lets the terminator scans in EndReceiveInformation stop at
            // the end of the newly received data.
            ClearReplyInfoBuffer();
            infoSocket.BeginReceive(replyInfobuffer, 0, replyInfobuffer.Length, SocketFlags.None, new AsyncCallback(EndReceiveInformation), null);
        }

        /// <summary>
        /// Matches QueueMessagesCallback so that it can be passed to Control.Invoke together with
        /// its arguments.
        /// </summary>
        delegate void EEMainFormQueueMessagesCallback(EuropeEngulfedNETForm form, List<String> listMessages);

        private void QueueMessagesCallback(EuropeEngulfedNETForm form, List<string> messages)
        {
            form.QueueInfoMessages(messages);
      
        }

        /// <summary>
        /// The reply is a first zero-terminated field, which is skipped, followed by
        /// zero-terminated messages. For example, "abc", 0, "d", 0, "ef", 0 with numBytes 9 gives
        /// offset 4 after the first field, then "d" moves it to 6 and "ef" moves it to 9, which
        /// yields ["d","ef"].
        /// </summary>
        private void EndReceiveInformation(IAsyncResult ar)
        {
            int numBytes;
            try
            {
                numBytes = infoSocket.EndReceive(ar);
            }
            catch (SocketException e)
            {
                // As in PollTCPServer, the info socket connects again, and the reconnect's end
                // starts the info cycles again.
                infoSocket.Disconnect(true);
                infoSocket.BeginConnect(infoipe, new AsyncCallback(EndConnectInformation), null);
                Console.WriteLine("Problem with information socket" + e.ToString());
                return;
            }
            int offset = 0;
            
            
            while (replyInfobuffer[offset] != 0)
            {
                offset++;
                if (offset >= replyInfobuffer.Length)
                    break;
            }
            offset++;

            // A reply holding only the first field skips parsing but still clears the flag below.
            if (offset < numBytes)
            {
                List<String> listMessages = new List<String>();
                while (offset < numBytes)
                {
                    int end = offset;
                    while (replyInfobuffer[end] != 0)
                    {
                        end++;
                        if (end >= replyInfobuffer.Length)
                            break;
                    }
                    String messageString = Encoding.ASCII.GetString(replyInfobuffer, offset, end - offset);
                    // An empty entry between two zero bytes is skipped, but the offset still moves
                    // past its terminator.
                    if (messageString.Length > 0)
                        listMessages.Add(messageString);
                    offset += messageString.Length + 1;
                }
                if (listMessages.Count > 0)
                {
                    // The callback runs off the UI thread, so the messages go through Invoke.
                    // Invoke blocks until the form has queued them.
                    if (EuropeEngulfedNETForm.MainForm.InvokeRequired)
                    {
                        //Call the main form functions via invoke to ensure that they are not called from any other (2nd)
                        //thread.
                        EuropeEngulfedNETForm.MainForm.Invoke(new TCPClient.EEMainFormQueueMessagesCallback(QueueMessagesCallback), EuropeEngulfedNETForm.MainForm, listMessages);
                    }
                    else
                        EuropeEngulfedNETForm.MainForm.QueueInfoMessages(listMessages);


                }


            }

            // Clearing the flag allows the next PollTCPServer call to start another info cycle. A
            // receive error returns earlier and leaves this to EndConnectInformation.
            waitingToReceiveInfo = false;
            
        }


        private void EndConnectInformation(IAsyncResult ar)
        {
            // Runs when the reconnect attempt started after an info-socket error finishes, and it
            // lets info polling resume.
            waitingToReceiveInfo = false;
        }
    }
}
