// page_print.aspx over HTTP, as a browser asks for it: the filled cards and the paths Page_Load checks.
const test = require("node:test");
const assert = require("node:assert");
const fs = require("node:fs");
const path = require("node:path");

const template = fs.readFileSync(path.join(__dirname, "..", "src", "html_template.htm"), "utf8");

async function getPrintPage(kapianbh) {
    const res = await fetch(process.env.BASE_URL + "/page_print.aspx?kapianbh=" + kapianbh);
    assert.strictEqual(res.status, 200);
    const html = await res.text();
    return {
        html,
        printcount: html.match(/value="(\d*)" name="txt_printcount"/)[1],
        area: (n) => html.match(new RegExp('<div id="div_printcontent' + n + '">([\\s\\S]*?)</div>'))[1]
    };
}

const underline = (value) => '<label style="border-bottom:1px solid black;">' + value + "</label>";
const boxes = (ticked) => ["中共党员", "共青团员", "群众"]
    .map((name, i) => '<input type="checkbox"' + (i + 1 === ticked ? ' checked="checked"' : "") + " />" + name).join("");

function birthDate(yearsAgo) {
    const d = new Date();
    d.setFullYear(d.getFullYear() - yearsAgo);
    const two = (n) => String(n).padStart(2, "0");
    return d.getFullYear() + "年" + two(d.getMonth() + 1) + "月" + two(d.getDate()) + "日";
}

function card(kapianbh, xingming, xingbie, yearsAgo, ticked, qu) {
    const values = {
        kapianbh: kapianbh, xingming: underline(xingming), xingbie: underline(xingbie),
        chushengrq: underline(birthDate(yearsAgo)), zhengzhimm: boxes(ticked), xianzhuzhi: underline("广东省广州市" + qu + "区")
    };
    return template.replace(/\[(\w+)\]/g, (all, name) => values[name]);
}

const card1 = card("20110429001", "测试姓名1", "男", 10, 2, "天河");
const card2 = card("20110429002", "测试姓名2", "女", 20, 1, "越秀");

test("two cards: each print area is filled with its own card", async () => {
    const page = await getPrintPage("20110429001,20110429002");
    assert.strictEqual(page.printcount, "2");
    assert.strictEqual(page.area(1), card1);
    assert.strictEqual(page.area(2), card2);
});

test("an unknown number prints its template unfilled, empty entries are skipped, a third card counts but is not shown", async () => {
    const page = await getPrintPage("20119999999,,20110429001,20110429002,");
    assert.strictEqual(page.printcount, "3");
    assert.strictEqual(page.area(1), template);
    assert.strictEqual(page.area(2), card1);
    assert.ok(!page.html.includes("测试姓名2"));
});
