// Stand-in for the third-party pathfinding plugin (NavigationAgentComponent, SteeringAgentComponent):
// no navigation mesh here, so an agent moves in a straight line to its goal at the steering's
// speed, and tells its object when it arrives (OnNavigationRequestSucceeded).
using UnityEngine;

public class SteeringAgentComponent : MonoBehaviour
{
    public float m_maxSpeed = 5f;
    public float m_arrivalDistance = 0.5f;
    public Vector3 newForwardDirection;
}

public class NavigationAgentComponent : MonoBehaviour
{
    private GameObject goalObject;
    private Vector3 goal;
    private bool moving;

    public void MoveToPosition(Vector3 targetPosition, float replanInterval)
    {
        goalObject = null;
        goal = targetPosition;
        moving = true;
    }

    public void MoveToGameObject(GameObject target, float replanInterval)
    {
        goalObject = target;
        moving = target != null;
    }

    public void CancelActiveRequest() { moving = false; }

    public virtual void Update()
    {
        if (!moving) return;
        if (goalObject != null)
        {
            if (!goalObject) { moving = false; SendMessage("OnNavigationRequestFailed", null, SendMessageOptions.DontRequireReceiver); return; }
            goal = goalObject.transform.position;
        }
        SteeringAgentComponent steering = GetComponent<SteeringAgentComponent>();
        float speed = steering ? steering.m_maxSpeed : 5f, arrival = steering ? steering.m_arrivalDistance : 0.5f;
        Vector3 to = goal - transform.position;
        to.y = 0;
        if (to.magnitude <= arrival)
        {
            moving = false;
            SendMessage("OnNavigationRequestSucceeded", null, SendMessageOptions.DontRequireReceiver);
            return;
        }
        if (steering) steering.newForwardDirection = to.normalized;
        transform.position = Vector3.MoveTowards(transform.position, transform.position + to, speed * Time.deltaTime);
    }
}
