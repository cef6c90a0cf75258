/*
 * Pairs a Unity camera with a flag marking whether it renders GUI, serializable so Unity can store
 * it.
 */
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    [Serializable]
    public class ECamera
    {
        public bool guiCamera;
        public Camera camera;

        public ECamera(Camera cam, bool gui)
        {
            this.camera = cam;
            this.guiCamera = gui;
        }
    }
}
