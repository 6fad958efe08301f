/*
 * Keeps one static WebSocket client. startClient connects and sends a login request, and OnMessage
 * parses each reply as JSON and routes it by its type field. The close and error handlers clear
 * the field, so a later startClient opens a new connection.
 */
using System;
using UnityEngine;
using LitJson;
using WebSocketSharp;

public class WebSocketToSer
{
        /// <summary>
        /// Null means no connection; startClient, SendMsg and the close and error handlers all test
        /// or reset it.
        /// </summary>
        private static WebSocket webSocket = null;

        public static void startClient()
        {
            // A second call while a socket exists does nothing, so running the menu's Start again
            // does not open extra connections.
            if (webSocket != null)
                return;
            Debug.Log("开启连接");
            webSocket = new WebSocket("ws://127.0.0.1:22581");
            webSocket.Connect();
            webSocket.OnOpen += OnOpen;
            webSocket.OnError += OnError;
            webSocket.OnMessage += OnMessage;
            webSocket.OnClose += OnClose;
            JsonData jsonData = new JsonData();
            jsonData["type"] = "login";
            webSocket.Send(jsonData.ToJson());
            Debug.Log("完毕连接");
        }
       
        private static void OnMessage(object sender, MessageEventArgs e)
        {
            Debug.Log("接受到服务器消息:" + e.Data);
            JsonData jsonData = JsonMapper.ToObject(e.Data);
            string type = jsonData["type"].ToString();

            // Only loginback is handled; any other type is logged above and then dropped.
            switch (type)
            {
                case "loginback":
                    MsgLoginBack.HandleMsg(jsonData);
                    break;
            }
        }
        public static void SendMsg(string json)
        {
            if (webSocket != null)
                webSocket.Send(json);
            else
                return;
        }
        private static void OnClose(object sender, CloseEventArgs e)
        {
            webSocket = null;
        }
        private static void OnError(object sender, ErrorEventArgs e)
        {
            Debug.Log("Socket Error");
            webSocket = null;
        }
        private static void OnOpen(object sender, EventArgs e)
        {
            Debug.Log("Socket Open");
        }

        public static void Close()
        {
            webSocket.Close();
            webSocket = null;
        }

}
