/* Stand-in for the iOS plugin that iPhone.cs imports from "__Internal" (built to lib__Internal.so beside the game).
   Ads are accepted and ignored. The medal shop answers -1 (cancelled, nothing paid) unless a test's own call to
   medalShopSetAnswer sets another answer (N > 0: N medals bought). */
static int answer = -1;
static int state = 0;

void admob(const char *unitID) { (void)unitID; }

void medalShop(int english, const char *ids) { (void)english; (void)ids; state = answer; }

int medalShopIsEnd(void) { return state; }

void medalShopSetAnswer(int n) { answer = n; }
