#!/bin/bash
# End-to-end tests of addMenuDept.aspx over HTTP, against the servers that start.sh runs.
cd "$(dirname "$0")/.."
./start.sh >/dev/null || exit 1
URL="http://127.0.0.1:8080/MenuMaintenance/addMenuDept.aspx"
DB=$(sed -n 's/.*key="DBName" value="\([^"]*\)".*/\1/p' src/Web.config)
JAR=$(mktemp)
PASS=0; FAIL=0

sql() { mysql -N -B "$DB" -e "$1"; }
check() { if [ "$2" = "$3" ]; then PASS=$((PASS+1)); else FAIL=$((FAIL+1)); echo "FAIL $1: got [$2], want [$3]"; fi; }
value() { grep -o "<input[^>]*name=\"$1\"[^>]*>" <<<"$PAGE" | sed -n 's/.*value="\([^"]*\)".*/\1/p'; }
open() { PAGE=$(curl -s -c "$JAR" -b "$JAR" "$URL?$1"); }
# submit QUERY ID NAME0 NAME1 NAME2 ORDER: posts the form last opened at QUERY, prints status and Location
submit() {
    curl -s -o /dev/null -w '%{http_code} %{redirect_url}' -c "$JAR" -b "$JAR" "$URL?$1" \
        --data-urlencode "__VIEWSTATE=$(value __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(value __EVENTVALIDATION)" \
        --data-urlencode "txtMenuDeptID=$2" --data-urlencode "txtNameDefault=$3" --data-urlencode "txtName1=$4" \
        --data-urlencode "txtName2=$5" --data-urlencode "txtDeptOrder=$6" --data-urlencode "btnSubmit=Submit"
}

sql "DELETE FROM MenuDept"

# 1. the add form on an empty table
open "page=add&productLevelId=3&groupId=7"
check "add form ID" "$(value txtMenuDeptID)" "1"
check "add form ordering" "$(value txtDeptOrder)" "0"
TEXTS=$(grep -o '<Text>[^<]*' src/Resources/Language05.xml | sed 's/<Text>//')
check "add form texts" "$(while read -r t; do grep -qF "$t" <<<"$PAGE" && echo ok; done <<<"$TEXTS" | wc -l)" "9"
check "add form link back" "$(grep -o "href='[^']*'" <<<"$PAGE")" "href='listMenuDept.aspx?productLevelId=3&groupId=7'"

# 2. Submit on the add form
R=$(submit "page=add&productLevelId=3&groupId=7" 1 "Drinks" "เครื่องดื่ม" "Boissons" 4)
check "add submit redirect" "${R%%\?*}" "302 http://127.0.0.1:8080/MenuMaintenance/listMenuDept.aspx"
check "add submit row" "$(sql "SELECT MenuDeptID, ProductLevelID, MenuGroupID, MenuDeptName_0, MenuDeptName_1, MenuDeptName_2, MenuDeptOrdering FROM MenuDept")" \
    "$(printf '1\t3\t7\tDrinks\tเครื่องดื่ม\tBoissons\t4')"

# 3. the edit form
open "page=edit&id=1&productLevelId=3&groupId=7"
check "edit form values" "$(for f in txtMenuDeptID txtNameDefault txtName1 txtName2 txtDeptOrder; do value $f; done | paste -sd,)" "1,Drinks,เครื่องดื่ม,Boissons,4"

# 4. Submit on the edit form
R=$(submit "page=edit&id=1&productLevelId=3&groupId=7" 1 "Food" "อาหาร" "Cuisine" 2)
check "edit submit redirect" "${R:0:3}" "302"
check "edit submit row" "$(sql "SELECT MenuDeptID, MenuDeptName_0, MenuDeptName_1, MenuDeptName_2, MenuDeptOrdering FROM MenuDept")" \
    "$(printf '1\tFood\tอาหาร\tCuisine\t2')"

# the next ID follows the highest one, not the count
sql "INSERT INTO MenuDept VALUES (5, 1, 1, 'a', 'b', 'c', 0, NOW())"
open "page=add&productLevelId=1&groupId=1"
check "add form next ID" "$(value txtMenuDeptID)" "6"

# without a page parameter: ID 0, and Submit neither writes nor redirects
open "productLevelId=1&groupId=1"
check "no page ID" "$(value txtMenuDeptID)" "0"
R=$(submit "productLevelId=1&groupId=1" 9 "x" "y" "z" 0)
check "no page submit" "${R:0:3} $(sql "SELECT COUNT(*) FROM MenuDept")" "200 2"

# without productLevelId and groupId, as the form's load allows: Submit saves them as 0
open "page=add"
R=$(submit "page=add" 6 "x" "y" "z" 0)
check "add submit without level and group" "${R:0:3} $(sql "SELECT ProductLevelID, MenuGroupID FROM MenuDept WHERE MenuDeptID = 6")" "$(printf '302 0\t0')"

rm -f "$JAR"
echo "$PASS passed, $FAIL failed"
[ "$FAIL" = 0 ]
