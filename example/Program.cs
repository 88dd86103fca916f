using Batch;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scene, runs the lifecycle, then sends each message named on the
/// command line as Object.Message or Object.Message:int, in order.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The game's own objects outside this project, with no component.
        new GameObject("GameManager");
        new GameObject("MenuManager");

        new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("CBSocial").AddComponent<CBSocial>();
        GameObject callBatchObject = new GameObject("CallBatch");
        CallBatch callBatch = callBatchObject.AddComponent<CallBatch>();
        callBatch.BatchPlugin = callBatchObject.AddComponent<BatchPlugin>();
        callBatch.MessageText = new GameObject("MessageText").AddComponent<Text>();
        callBatch._MenuManager = GameObject.Find("MenuManager");
        GameObject.StartScene();

        foreach (string arg in args)
        {
            string[] message = arg.Split('.', ':');
            GameObject target = GameObject.Find(message[0]);
            if (message.Length > 2)
                target.SendMessage(message[1], int.Parse(message[2]));
            else
                target.SendMessage(message[1]);
        }
    }
}
