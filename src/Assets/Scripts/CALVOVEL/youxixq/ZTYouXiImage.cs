/*
 * Runs an interactive puzzle picture: the player taps to mark a spot, then confirms with a button.
 * A tap places the red marker and puts the answer button beside it. Confirming plays a one-second
 * effect, resets the view and compares the marker with the section's answer point, opening
 * RigthtPanel within 50 units and NotPanel otherwise. One-finger drags pan the picture when
 * zoomed, and two-finger pinches zoom it between 1 and 2.5. Panning is held to ±300 × (scale − 1)
 * horizontally and ±400 × (scale − 1) vertically. OnDrag and OnTouch repeat the same pan and zoom
 * steps and share the drag and pinch fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CALVOVEL
{
	public class ZTYouXiImage : MonoBehaviour, IPointerClickHandler, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerUpHandler
	{
        /// <summary>
        /// Flipped between 1 and 0 by ChangeClickWay.
        /// </summary>
        private int useClick1 = 1;
        private Transform redPointTrans;
        private Button answerBtn;
        private Button backBtn;
        private GameObject resultEffect;

        /// <summary>
        /// Set when a drag begins and cleared by a pointer-up with no drag; while it is set, clicks
        /// do not place the marker.
        /// </summary>
        private bool isClick;
        private bool isZoom;
        /// <summary>
        /// Pinch finger distances for the current and previous sample. A previous value of 0 means
        /// no earlier sample, so the first pinch frame only records a distance.
        /// </summary>
        private float DoubleTouchCurrDis;
        private float DoubleTouchLastDis;
        private bool isDrag = false;
        /// <summary>
        /// Pointer world positions for panning. tempLastPosition at Vector3.zero means no earlier
        /// sample, so the first move only records a position.
        /// </summary>
        private Vector3 tempStartPosition = Vector3.zero;
        private Vector3 tempLastPosition = Vector3.zero;

        private float timer;
        private Vector3 lastPosition;
        private Touch lastTouch1, lastTouch2;


        private void Start()
        {
            redPointTrans = transform.Find("RedPoint");
            answerBtn = transform.Find("AnswerBtn").GetComponent<Button>();
            resultEffect = transform.Find("ResultEffect").gameObject;
            answerBtn.onClick.AddListener(OnAnswerBtn);
            CloseRedPoint();
            print(transform.position);
            resultEffect.gameObject.SetActive(false);
  
        }

        public void CloseRedPoint()
        {
            redPointTrans.gameObject.SetActive(false);
            answerBtn.gameObject.SetActive(false);
        }


        /// <summary>
        /// True from the answer-button press until ShowResult finishes, which blocks new markers
        /// during the one-second check.
        /// </summary>
        bool isOver;
        public void OnPointerClick(PointerEventData eventData)
        {
            print("OnPointerClick");
            if (isOver)
            {
                return;
            }
            if (!isClick)//决定是否放置红点
            {
                // The screen point is converted to world space, and z is zeroed so only the x and
                // y of the tap are used.
                Vector3 pos = Camera.main.ScreenToWorldPoint(eventData.position);//获取屏幕上的位置
                pos.z = 0;
                redPointTrans.position = pos;
                redPointTrans.gameObject.SetActive(true);

                // The answer button is put 75 units from the marker toward the picture's centre
                // and rotated to match the quadrant. Its Text child is reset to zero rotation so
                // the label reads upright. Example: a marker at (100, 50) is top right, so the
                // button goes to (25, -25). A marker on either axis falls through to the last
                // branch.
                if (redPointTrans.localPosition.x > 0 && redPointTrans.localPosition.y > 0)
                {
                    answerBtn.transform.rotation = Quaternion.Euler(0, 180, 180);
                    answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                    answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x - 75, redPointTrans.localPosition.y - 75);
                }
                else if (redPointTrans.localPosition.x > 0 && redPointTrans.localPosition.y < 0)
                {
                    answerBtn.transform.rotation = Quaternion.Euler(180, 180, 180);
                    answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                    answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x - 75, redPointTrans.localPosition.y + 75);
                }
                else if (redPointTrans.localPosition.x < 0 && redPointTrans.localPosition.y > 0)
                {
                    answerBtn.transform.rotation = Quaternion.Euler(180, 180, 0);
                    answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                    answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x + 75, redPointTrans.localPosition.y - 75);
                }
                else
                {
                    answerBtn.transform.rotation = Quaternion.Euler(0, 180, 0);
                    answerBtn.transform.Find("Text").rotation = Quaternion.Euler(0, 0, 0);
                    answerBtn.transform.localPosition = new Vector3(redPointTrans.localPosition.x + 75, redPointTrans.localPosition.y + 75);
                }
                answerBtn.gameObject.SetActive(true);
            }
            
        }

        private void Update()
        {

        }


        public void OnAnswerBtn()
        {
            isOver = true;
            answerBtn.gameObject.SetActive(false);
            // The effect appears at the marker, and ShowResult decides the outcome after a delay.
            resultEffect.transform.localPosition = redPointTrans.localPosition;
            resultEffect.SetActive(true);
            StartCoroutine(ShowResult());
        }


        IEnumerator ShowResult()
        {
            // Waits one second so the effect plays before the result is decided.
            yield return new WaitForSeconds(1.0f);
            redPointTrans.gameObject.SetActive(false);
            resultEffect.SetActive(false);
            Vector2 pos = new Vector2(UIGameManager._instance.currentSection.answer_x, UIGameManager._instance.currentSection.answer_y);
            // Zoom and pan are reset first so the whole picture is visible when a result panel
            // opens.
            transform.localScale = Vector3.one;
            transform.localPosition = Vector3.zero;
            // Distance is measured in the picture's local units. Example: an answer at (120, 80)
            // and a marker at (150, 100) are about 36 apart, which counts as correct and snaps the
            // marker onto the answer point.
            if (Vector2.Distance(pos, new Vector2(redPointTrans.localPosition.x, redPointTrans.localPosition.y)) < 50.0f)
            {
                redPointTrans.localPosition = new Vector3(pos.x, pos.y, redPointTrans.localPosition.z);
                UIGameManager._instance.OpenPanel(PanelName.RigthtPanel);
            }
            else
            {
                UIGameManager._instance.OpenPanel(PanelName.NotPanel);
            }
            // isOver is cleared only after a result panel is opened, so taps are accepted again
            // from then on.
            isOver = false;
        }

        public void ChangeImage()
        {
            string path = "Texture/Image/illust/";
            // Resources.Load takes paths without an extension, so ".png" is stripped from the
            // illust file name.
            path += UIGameManager._instance.currentStage.illust.Replace(".png", "");
            GetComponent<Image>().sprite = Resources.Load<Sprite>(path);
        }

        //touch 
        public void OnTouch()
        {
            // Reads touch 0 directly, so it needs at least one active touch when called.
            Touch finger1 = Input.GetTouch(0);
            if (finger1.phase == TouchPhase.Moved)
            {

                if (Input.touchCount == 1)
                {
                    isDrag = true;
                    // At scale 1 the pan bounds are zero, so panning is only done while zoomed.
                    if (transform.localScale.x > 1.0f)//回正的时候就不用变换       
                    {
                        tempStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        if (tempLastPosition != Vector3.zero) //新的位置始终等于旧的位置加偏移量
                        {
                            Vector3 distance = tempStartPosition - tempLastPosition;
                            Vector3 vector;
                            vector.x = transform.position.x + distance.x;
                            vector.y = transform.position.y + distance.y;
                            vector.z = transform.position.z;
                            transform.position = vector;
                            // The bounds grow with zoom: at scale 1.5 the picture may move up to
                            // 150 left or right and 200 up or down.
                            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, -300.0f * (transform.localScale.x - 1.0f), 300.0f * (transform.localScale.x - 1.0f)), Mathf.Clamp(transform.localPosition.y, -400.0f * (transform.localScale.y -1.0f), 400.0f * (transform.localScale.y - 1.0f)), transform.localPosition.z);
                            print(transform.position);
                        }
                        tempLastPosition = tempStartPosition;
                    }
                }
            }

            if (Input.touchCount == 2)
            {
                finger1 = Input.GetTouch(0);
                if (finger1.phase == TouchPhase.Moved)
                {
                    finger1 = Input.GetTouch(1);

                    // Both fingers must be moving in the same frame for a pinch step to apply.
                    if (finger1.phase == TouchPhase.Moved)
                    {
                        isDrag = true;
                        Touch touchZero = Input.GetTouch(0);//第一根手指
                        Touch touchOne = Input.GetTouch(1);//第二根手指
                        DoubleTouchCurrDis = Vector2.Distance(touchZero.position, touchOne.position);
                        if (Mathf.Abs(DoubleTouchLastDis) > 0)//第一次移动的时候距离为0
                        {
                            // Example: fingers moving from 300 to 350 pixels apart add 0.5 to the
                            // scale, and the result is clamped to the 1 to 2.5 range.
                            float offsetDis = (DoubleTouchCurrDis - DoubleTouchLastDis) / 100;
                            transform.localScale += new Vector3(offsetDis, offsetDis, 0);//往中心缩放
                            transform.localScale = new Vector3(Mathf.Clamp(transform.localScale.x, 1.0f, 2.5f), Mathf.Clamp(transform.localScale.y, 1.0f, 2.5f), 0);//缩放的尺度范围
                            Vector3 vector = transform.localPosition;
                            // Bounds are only re-applied when shrinking, because a larger scale
                            // widens them and the current position stays inside.
                            if (offsetDis < 0)
                            {
                                if (transform.localPosition.x < -300.0f * (transform.localScale.x - 1.0f))
                                {
                                    vector.x = -300.0f * (transform.localScale.x - 1.0f);
                                }
                                else if (transform.localPosition.x > 300.0f * (transform.localScale.x - 1.0f))
                                {
                                    vector.x = 300.0f * (transform.localScale.x - 1.0f);
                                }

                                if (transform.localPosition.y < -400.0f * (transform.localScale.y - 1.0f))
                                {
                                    vector.y = -400.0f * (transform.localScale.y - 1.0f);
                                }
                                else if (transform.localPosition.y > 400.0f * (transform.localScale.y - 1.0f))
                                {
                                    vector.y = 400.0f * (transform.localScale.y - 1.0f);
                                }
                                vector.z = transform.localPosition.z;
                                transform.localPosition = vector;
                            }
                            if (transform.localScale == Vector3.one)//如果还原原来大小，位置还原
                            {
                                transform.localPosition = Vector3.zero;
                            }
                        }
                        DoubleTouchLastDis = DoubleTouchCurrDis;       
                    }
                }
            }

            finger1 = Input.GetTouch(0);
            // Lifting the first finger clears both sample markers so the next gesture starts
            // fresh.
            if (finger1.phase == TouchPhase.Ended)
            {
                tempLastPosition = Vector3.zero;
                DoubleTouchLastDis = 0;
                isDrag = false;
            }
        }

        public void ChangeClickWay()
        {      
            // The marker and answer button are hidden before the flag flips, so no pending answer
            // carries over.
            redPointTrans.gameObject.SetActive(false);
            answerBtn.gameObject.SetActive(false);
            if (useClick1 == 0)
            {
                useClick1 = 1;
            }
            else
            {
                useClick1 = 0;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Nothing happens until OnBeginDrag or OnTouch has set isDrag.
            if (isDrag == false)
            {
                return;
            }
            // More than one touch is handled as a pinch; otherwise the pointer's movement pans the
            // picture.
            if (Input.touchCount > 1)
            {
                Touch touchZero = Input.GetTouch(0);//第一根手指
                Touch touchOne = Input.GetTouch(1);//第二根手指
                DoubleTouchCurrDis = Vector2.Distance(touchZero.position, touchOne.position);
                if (Mathf.Abs(DoubleTouchLastDis) > 0)//第一次移动的时候距离为0
                {
                    float offsetDis = (DoubleTouchCurrDis - DoubleTouchLastDis) / 100;
                    transform.localScale += new Vector3(offsetDis, offsetDis, 0);//往中心缩放
                    transform.localScale = new Vector3(Mathf.Clamp(transform.localScale.x, 1.0f, 2.5f), Mathf.Clamp(transform.localScale.y, 1.0f, 2.5f), 0);//缩放的尺度范围
                    Vector3 vector = transform.localPosition;
                    if (offsetDis < 0)
                    {                      
                        if (transform.localPosition.x < -300.0f * (transform.localScale.x - 1.0f))
                        {
                            vector.x = -300.0f * (transform.localScale.x - 1.0f);                          
                        }
                        else if (transform.localPosition.x > 300.0f * (transform.localScale.x - 1.0f))
                        {  
                            vector.x = 300.0f * (transform.localScale.x - 1.0f);                          
                        }

                        if (transform.localPosition.y < -400.0f * (transform.localScale.y - 1.0f))
                        {                          
                            vector.y = -400.0f * (transform.localScale.y - 1.0f);
                        }
                        else if (transform.localPosition.y > 400.0f * (transform.localScale.y - 1.0f))
                        {                           
                            vector.y = 400.0f * (transform.localScale.y - 1.0f);
                        }
                        vector.z = transform.localPosition.z;
                        transform.localPosition = vector;
                    }
                    if (transform.localScale == Vector3.one)//如果还原原来大小，位置还原
                    {              
                        transform.localPosition = Vector3.zero;
                    }
                }
            }
            else
            {
                if (transform.localScale.x > 1.0f)//回正的时候就不用变换       
                {
                    tempStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    if (tempLastPosition != Vector3.zero) //新的位置始终等于旧的位置加偏移量
                    {
                        Vector3 distance = tempStartPosition - tempLastPosition;
                        Vector3 vector;
                        vector.x = transform.position.x + distance.x;
                        vector.y = transform.position.y + distance.y;
                        vector.z = transform.position.z;
                        transform.position = vector;
                        transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, -300.0f * (transform.localScale.x - 1.0f), 300.0f * (transform.localScale.x - 1.0f)), Mathf.Clamp(transform.localPosition.y, -400.0f * (transform.localScale.y - 1.0f), 400.0f * (transform.localScale.y - 1.0f)), transform.localPosition.z);
                    }
                    tempLastPosition = tempStartPosition;
                }
            }
            // Stored after either branch so the next pinch frame has a previous distance to
            // compare against.
            DoubleTouchLastDis = DoubleTouchCurrDis;
        }

        private Vector3 clickPos;

        public void OnBeginDrag(PointerEventData eventData)
        {
            print("OnBeginDrag");
            isDrag = true;
            // isClick stays set until a pointer-up without a drag, so only a plain tap places the
            // marker.
            isClick = true;
            clickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            print("OnEndDrag");

        }

        public void OnPointerUp(PointerEventData eventData)
        {
            
            print("OnPointerUp");
            // The gesture only ends when one pointer or none remains, so lifting one of two
            // fingers keeps the drag state.
            if (Input.touchCount <= 1)
            {
                if (isDrag == false)
                {
                    // With no drag, isClick is cleared before the click event that follows the
                    // pointer-up, which lets that tap place the marker.
                    isClick = false;
                    return;
                }
                isDrag = false;
                tempLastPosition = Vector3.zero;
                DoubleTouchLastDis = 0;
            }
        }
    }
}
