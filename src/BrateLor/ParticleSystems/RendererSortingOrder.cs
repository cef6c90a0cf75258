/*
 * Copies sortingOrder onto the Renderer of the same GameObject once, in Start. A later change to
 * the field has no effect until PushSortingOrder is called again.
 */
using System;
using UnityEngine;

namespace BrateLor.ParticleSystems
{
    [Serializable]
    [RequireComponent(typeof(Renderer))]
    public class RendererSortingOrder : MonoBehaviour
    {
        public int sortingOrder = 0;

        public void InitSorting()
        {

        }

        public void UpdateSorting()
        {

        }

        public void PushSortingOrder()
        {
            GetComponent<Renderer>().sortingOrder = sortingOrder;
        }

        void Awake()
        {
            InitSorting();
        }

        void Start()
        {
            PushSortingOrder();
        }

        void Update()
        {
            UpdateSorting();
        }
    }
}
